/*
 * Describes menu rows as a list of ContextMenuContent items and shows them through an inner
 * IconMenu. Toggle passes through that IconMenu to its ContextMenu. The style, icon and position
 * parameters match IconMenu's.
 */
using Microsoft.AspNetCore.Components;
using System.Collections.Generic;
using static com.evrivo.lib.BlazorComponents.Components.Container.ContextMenu;

namespace com.evrivo.lib.BlazorComponents.Components.Buttons
{
    public partial class RowsIconMenu : ComponentBase
    {
        #region CLASSES

        /// <summary>
        /// Describes one row: its style, class, icon, label and the delegate run on click.
        /// </summary>
        public class ContextMenuContent
        {
            /// <summary>
            /// This static field is mutable and shared by every instance, so assigning it anywhere
            /// changes it for all users.
            /// </summary>
            public static string BlankSpace = "rzjMmkKtXAxTgszGpB9hGf4eTP9w8iVA";

            public string Style { get; set; }

            public string Class { get; set; }

            public string Icon { get; set; } = "";

            public string Label { get; set; }

            /// <summary>
            /// The delegate takes no arguments, so any data a row needs must be captured when the
            /// delegate is created.
            /// </summary>
            public delegate void OnclickMethodType();

            public OnclickMethodType OnClick { get; set; }
        }

        #endregion CLASSES

        #region METHODS

        /// <summary>
        /// Needs both _iconMenu and that menu's own context menu to be assigned; while either is
        /// null, the call throws.
        /// </summary>
        public void Toggle()
        {
            _iconMenu.Toggle();
        }

        #endregion METHODS

        #region PROPERTIES

        /// <summary>
        /// Each component instance starts with its own empty list, so no rows appear unless the
        /// parent supplies Content.
        /// </summary>
        [Parameter]
        public List<ContextMenuContent> Content { get; set; } = new List<ContextMenuContent>();

        [Parameter]
        public string Style { get; set; } = null;

        [Parameter]
        public string Class { get; set; } = null;

        [Parameter]
        public string FaIcon { get; set; } = null;

        [Parameter]
        public XPosition XPos { get; set; } = XPosition.Right;

        [Parameter]
        public YPosition YPos { get; set; }

        private IconMenu _iconMenu;

        #endregion PROPERTIES
    }
}
