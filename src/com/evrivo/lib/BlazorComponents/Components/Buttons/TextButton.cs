/*
 * A text button that raises OnClick when clicked, unless Disabled is set.
 */
using Microsoft.AspNetCore.Components;
using System.Threading.Tasks;

namespace com.evrivo.lib.BlazorComponents.Components.Buttons
{
    public partial class TextButton : ComponentBase
    {
        #region METHODS

        /// <summary>
        /// Disabled is checked at click time, so a disabled button ignores the click even if the
        /// event still reaches this method. An OnClick that was never set completes without doing
        /// anything.
        /// </summary>
        private async Task Click()
        {
            if (Disabled)
            {
                return;
            }

            await OnClick.InvokeAsync();
        }

        #endregion METHODS

        #region PROPERTIES

        [Parameter]
        public string Style { get; set; } = null;

        [Parameter]
        public string Class { get; set; } = null;

        [Parameter]
        public string Text { get; set; }

        /// <summary>
        /// This class only declares DisabledClass and never reads it.
        /// </summary>
        [Parameter]
        public string? DisabledClass { get; set; }

        [Parameter]
        public EventCallback OnClick { get; set; }

        [Parameter]
        public bool Disabled { get; set; }

        #endregion PROPERTIES
    }
}
