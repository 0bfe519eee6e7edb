using Microsoft.AspNetCore.Components;
using System.Threading.Tasks;

namespace com.evrivo.lib.BlazorComponents.Components.Inputs
{
    public partial class AreaInput : AComponentBase<string>
    {
        #region METHODS

        /// <summary>
        /// Sync hook runs before the async hook; both run after the bound value is pushed.
        /// </summary>
        public async Task OnChangeEvent(ChangeEventArgs arg)
        {
            // Perform any type validation of arg.Value here before assigning to Value
            BoundValue = arg?.Value?.ToString();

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
        /// Fires on every keystroke and pushes the value each time, not only on change.
        /// </summary>
        private async Task OnInputEvent(ChangeEventArgs arg)
        {
            // Perform any type validation of arg.Value here before assigning to Value
            BoundValue = arg?.Value?.ToString();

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
