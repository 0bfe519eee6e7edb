/*
 * A form with recipients (Destinataires), a subject (Object) and a message. On click, checkData
 * checks all three and sets a per-field error string for each problem. Only when every field
 * passes are the recipients split into an EmailComponentData and passed to OnClickAsync. Clear
 * resets the three child inputs through their component references and then re-renders.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using com.evrivo.lib.BlazorComponents.Components.Buttons;
using com.evrivo.lib.BlazorComponents.Models.ComponentDatas;

namespace com.evrivo.lib.BlazorComponents.Components.Inputs
{
    public partial class EmailInput : ComponentBase
    {
        #region DELEGATES

        public delegate Task OnClickMethodAsync(EmailComponentData emailComponentData);

        #endregion DELEGATES

        #region METHODS

        /// <summary>
        /// checkData returns true when there is an error. The early return re-renders only so the
        /// error strings show.
        /// </summary>
        private async Task Click()
        {
            if (checkData())
            {
                await UpdateView();
                return;
            }

            // Addresses are split on ";" and trimmed, so spaces after a separator are dropped.
            var mailList = Destinataires.Split(";", StringSplitOptions.TrimEntries);

            EmailComponentData emailComponentData = new EmailComponentData
            {
                EmailAddresses = mailList,
                Object = Object,
                Message = Message
            };

            // Executes OnClick Task.
            if (OnClickAsync != null)
            {
                await OnClickAsync(emailComponentData);
            }

            // Re-renders after the handler runs.
            await UpdateView();
        }

        /// <summary>
        /// Every error string is reset first so that fixed fields lose stale messages. All three
        /// fields are checked without stopping at the first failure, so several errors can show at
        /// once.
        /// </summary>
        private bool checkData()
        {
            _errorDestinataire = "";
            _errorObject = "";
            _errorMessage = "";
            var isError = false;

            if (string.IsNullOrWhiteSpace(Destinataires))
            {
                _errorDestinataire = "Le champ destinataire est vide";
                isError = true;
            }
            else
            {
                Regex rgx = new Regex(@"^((([\w\.\-]+)@([\w\-]+)((\.(\w){2,})+); *)*)(([\w\.\-]+)@([\w\-]+)((\.(\w){2,})+))$");
                // The value without newlines is written back, so Click later splits this same
                // value.
                Destinataires = Destinataires.Replace("\n", "");
                if (!rgx.Match(Destinataires).Success)
                {
                    _errorDestinataire = @"Un email n'est pas correct ou les emails ne sont pas séparé par un "";""";
                    isError = true;
                }    
            }

            if (string.IsNullOrWhiteSpace(Object))
            {
                _errorObject = "Le champ objet est vide";
                isError = true;
            }

            if (string.IsNullOrWhiteSpace(Message))
            {
                _errorMessage = "Le champ message est vide";
                isError = true;
            }

            return isError;
        }

        public async Task UpdateView()
        {
            StateHasChanged();
            await Task.Delay(1);
        }

        /// <summary>
        /// Every child reference must be assigned. Each child's Clear nulls its value and notifies
        /// its own parent.
        /// </summary>
        public async Task Clear()
        {
            await _textInputEmails.Clear();
            await _textInputObject.Clear();
            await _areaInputMessage.Clear();
            await UpdateView();
        }

        #endregion METHODS

        #region PROPERTIES

        /// <summary>
        /// An empty error string means the field passed. checkData sets these values on each click.
        /// </summary>
        private string _errorDestinataire;

        private string _errorObject;

        private string _errorMessage;

        private TextInput _textInputEmails;

        private TextInput _textInputObject;

        private AreaInput _areaInputMessage;

        [Parameter]
        public string Destinataires { get; set; }

        [Parameter]
        public string Object { get; set; }

        [Parameter]
        public string Message { get; set; }

        /// <summary>
        /// A plain delegate, not an EventCallback. When it is null, a click only checks the fields
        /// and re-renders.
        /// </summary>
        [Parameter]
        public OnClickMethodAsync OnClickAsync { get; set; }

        #endregion PROPERTIES
    }
}
