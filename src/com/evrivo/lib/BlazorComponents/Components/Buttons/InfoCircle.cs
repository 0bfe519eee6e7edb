/*
 * Holds the parameters of an info icon with a title, size and styling. IsShown and IsShownChanged
 * form a Value/ValueChanged-style pair, but nothing in this class raises IsShownChanged.
 */
#nullable enable

using Microsoft.AspNetCore.Components;
using static com.evrivo.lib.BlazorComponents.Components.Container.ConditionalDisplayBlock;

namespace com.evrivo.lib.BlazorComponents.Components.Buttons
{
    public partial class InfoCircle : ComponentBase
    {
        #region PROPERTIES

        [Parameter]
        public EventCallback<bool> IsShownChanged { get; set; }

        [Parameter]
        public string? Title { get; set; }

        /// <summary>
        /// Defaults to true, so the circle shows unless the parent passes false.
        /// </summary>
        [Parameter]
        public bool IsShown { get; set; } = true;

        [Parameter]
        public string FontSize { get; set; } = "1.5rem";

        [Parameter]
        public string Style { get; set; } = "";

        /// <summary>
        /// The default class sets the colour. Passing any Class replaces it instead of adding to
        /// it.
        /// </summary>
        [Parameter]
        public string Class { get; set; } = "info-circle-default-color";

        #endregion PROPERTIES
    }
}
