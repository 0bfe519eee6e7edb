using Microsoft.AspNetCore.Components;

namespace com.evrivo.lib.BlazorComponents.Components.Container
{
    /// <summary>
    /// Drop-down holding ChildContent, rendered only while open; its classes name the side it
    /// opens on.
    /// </summary>
    public partial class ContextMenu : ComponentBase
    {
        #region ENUMS

        public enum XPosition
        {
            Left,
            Right
        }

        public enum YPosition
        {
            Bottom,
            Top
        }

        #endregion ENUMS

        #region METHODS

        /// <summary>
        /// Opens a closed menu, closes an open one.
        /// </summary>
        public void Toggle()
        {
            _isOpen = !_isOpen;
            StateHasChanged();
        }

        #endregion METHODS

        #region PROPERTIES

        [Parameter]
        public RenderFragment ChildContent { get; set; }

        [Parameter]
        public XPosition XPos { get; set; }

        [Parameter]
        public YPosition YPos { get; set; }

        private bool _isOpen;

        #endregion PROPERTIES
    }
}
