namespace com.evrivo.lib.BlazorComponents.Models.ComponentDatas
{
    /// <summary>
    /// What EmailInput hands to OnClickAsync when "Envoyer" is clicked and every field is valid.
    /// </summary>
    public class EmailComponentData
    {
        #region PROPERTIES

        public string[] EmailAddresses { get; set; }

        public string Object { get; set; }

        public string Message { get; set; }

        #endregion PROPERTIES
    }
}
