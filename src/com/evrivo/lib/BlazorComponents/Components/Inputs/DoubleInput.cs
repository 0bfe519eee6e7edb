/*
 * Parses a change event into a double? and sends it to the parent. The input event only runs the
 * input hooks and leaves the value alone.
 */
#nullable enable

using Microsoft.AspNetCore.Components;
using System.Globalization;
using System.Threading.Tasks;

namespace com.evrivo.lib.BlazorComponents.Components.Inputs
{
    public partial class DoubleInput : AComponentBase<double?>
    {
        #region METHODS

        public async Task OnChangeEvent(ChangeEventArgs arg)
        {
            // Perform any type validation of arg.Value here before assigning to Value
            string? val = arg?.Value?.ToString();
            // Blank input maps to null, so an empty field differs from 0.
            if (string.IsNullOrWhiteSpace(val))
            {
                BoundValue = null;
            }
            else
            {
                // Turns a comma decimal into a dot, so "3,5" parses as 3.5.
                val = val.Replace(",", ".");

                double valDouble = 0;
                // Text that fails to parse, such as "abc", gives 0, not null.
                double.TryParse(val, NumberStyles.Float, CultureInfo.GetCultureInfo("en-US"), out valDouble);
                BoundValue = valDouble;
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
        }

        /// <summary>
        /// Runs the hooks but does not update BoundValue, so the value changes only on the change
        /// event.
        /// </summary>
        private async Task OnInputEvent(ChangeEventArgs arg)
        {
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
