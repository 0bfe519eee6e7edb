/*
 * Turns a checkbox change event into a bool and sends it to the parent. It then runs the hooks in
 * order: OnChange, OnChangeAsync, OnInput, OnInputAsync.
 */
#nullable enable

using Microsoft.AspNetCore.Components;
using System.Threading.Tasks;

namespace com.evrivo.lib.BlazorComponents.Components.Inputs
{
    public partial class CheckBoxInput : AComponentBase<bool>, IToggleInput
    {
        #region METHODS

        public async Task OnChangeEvent(ChangeEventArgs arg)
        {
            // Perform any type validation of arg.Value here before assigning to Value
            string? val = arg?.Value?.ToString();
            // Null or blank event values count as unchecked.
            if (string.IsNullOrWhiteSpace(val))
            {
                BoundValue = false;
            }
            else
            {
                bool valBool = false;
                // Accepts "True" or "false" in any case. Any other text, such as "on", leaves the
                // value false.
                bool.TryParse(val, out valBool);
                BoundValue = valBool;
            }

            // Execute Event
            if (OnChange != null)
            {
                OnChange();
            }

            // Execute Async Event
            if (OnChangeAsync != null)
            {
                await OnChangeAsync();
            }

            // Execute Event
            if (OnInput != null)
            {
                OnInput();
            }

            // Execute Async Event
            if (OnInputAsync != null)
            {
                await OnInputAsync();
            }
        }

        #endregion METHODS
    }
}
