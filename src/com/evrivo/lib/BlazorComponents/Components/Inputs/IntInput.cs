/*
 * Renders a number input for a nullable int. On each change or input event it parses the text into
 * BoundValue, then runs the matching sync callback and awaits the async one. Blank text gives
 * null. The two handlers parse differently: change uses en-US number rules, while input uses the
 * current culture and plain integer rules.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Globalization;
using System.Threading.Tasks;

namespace com.evrivo.lib.BlazorComponents.Components.Inputs
{
    public class IntInput : AComponentBase<int?>
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            
__builder.OpenElement(0, "input");
__builder.AddAttribute(1, "type", "number");
__builder.AddAttribute(2, "step", "1");
__builder.AddAttribute(3, "style", Style);
// When ReadOnly is false the class string keeps a trailing space, so Class "form" becomes "form ".
__builder.AddAttribute(4, "class", Class + " " + (ReadOnly?"disabled" : ""));
__builder.AddAttribute(5, "value", Value);
__builder.AddAttribute(6, "placeholder", Placeholder);
__builder.AddAttribute(7, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, OnChangeEvent));
__builder.AddAttribute(8, "oninput", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, OnInputEvent));
__builder.AddAttribute(9, "disabled", ReadOnly);
__builder.AddAttribute(10, "max", int.MaxValue);
__builder.AddAttribute(11, "min", int.MinValue);
__builder.CloseElement();
        }

        public async Task OnChangeEvent(ChangeEventArgs arg)
        {
            string val = arg?.Value?.ToString();
            if (string.IsNullOrWhiteSpace(val))
            {
                BoundValue = null;
            }
            else
            {
                int valInt = 0;
                // Text that does not parse, including values beyond the Int32 range, leaves valInt
                // at 0, so the bound value becomes 0 rather than staying unchanged. Parsing is
                // fixed to en-US, so "1,234" reads as 1234 whatever the server culture is.
                _ = int.TryParse(val, NumberStyles.Number, CultureInfo.GetCultureInfo("en-US"), out valInt);
                BoundValue = valInt;
            }
            // The sync OnChange runs before the async one is awaited, and a null async callback
            // ends the method early.
            OnChange?.Invoke();
            if (OnChangeAsync == null)
                return;
            await OnChangeAsync.Invoke();
        }

        private async Task OnInputEvent(ChangeEventArgs arg)
        {
            string val = arg?.Value?.ToString();
            if (string.IsNullOrWhiteSpace(val))
            {
                BoundValue = null;
            }
            else
            {
                int valInt = 0;
                // Integer style with the current culture allows no group separator or decimal
                // point, so while typing, text such as "1,234" or "12.0" gives 0. The change
                // handler later reads "12.0" as 12 but "12.5" as 0.
                _ = int.TryParse(val , out valInt);
                BoundValue = valInt;
            }
            OnInput?.Invoke();
            if (OnInputAsync == null)
                return;
            await OnInputAsync.Invoke();
        }

        
    }
}
