/*
 * Wraps a ContextMenu and forwards Toggle to it, so a parent can open or close the menu from code.
 * The other parameters carry the styling and trigger icon, and XPos and YPos give the menu's
 * position.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using com.evrivo.lib.BlazorComponents.Components.Container;
using static com.evrivo.lib.BlazorComponents.Components.Container.ContextMenu;

namespace com.evrivo.lib.BlazorComponents.Components.Buttons
{
    public partial class IconMenu : ComponentBase
    {
        #region METHODS

        /// <summary>
        /// This works only once _contextMenu holds an instance. While the field is still null,
        /// calling Toggle throws a NullReferenceException.
        /// </summary>
        public void Toggle()
        {
            _contextMenu.Toggle();
        }

        #endregion METHODS

        #region PROPERTIES

        [Parameter]
        public RenderFragment ChildContent { get; set; }

        [Parameter]
        public string Style { get; set; } = null;

        [Parameter]
        public string Class { get; set; } = null;

        [Parameter]
        public string FaIcon { get; set; } = null;

        /// <summary>
        /// XPos defaults to Right, while YPos is left at the zero value of its enum.
        /// </summary>
        [Parameter]
        public XPosition XPos { get; set; } = XPosition.Right;

        [Parameter]
        public YPosition YPos { get; set; }

        private ContextMenu _contextMenu { get; set; }

        #endregion PROPERTIES
    }
}
