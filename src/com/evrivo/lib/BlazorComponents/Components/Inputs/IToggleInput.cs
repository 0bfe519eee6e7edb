namespace com.evrivo.lib.BlazorComponents.Components.Inputs
{
    /// <summary>
    /// Marks the boolean inputs (checkbox, toggle button, toggle switch).
    /// </summary>
    public interface IToggleInput
    {
    }
}
