/*
 * Renders a number input for a nullable long. Change and input events parse the text into
 * BoundValue, with blank text giving null, and then run the sync callback before awaiting the
 * async one. Text that fails to parse sets 0 instead of keeping the previous value.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Globalization;
using System.Threading.Tasks;

namespace com.evrivo.lib.BlazorComponents.Components.Inputs
{
    public class LongInput : AComponentBase<long?>
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            
__builder.OpenElement(0, "input");
__builder.AddAttribute(1, "type", "number");
__builder.AddAttribute(2, "step", "1");
__builder.AddAttribute(3, "style", Style);
__builder.AddAttribute(4, "class", Class + " " + (ReadOnly ? "disabled" : ""));
__builder.AddAttribute(5, "value", Value);
__builder.AddAttribute(6, "placeholder", Placeholder);
__builder.AddAttribute(7, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, OnChangeEvent));
__builder.AddAttribute(8, "oninput", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, OnInputEvent));
__builder.AddAttribute(9, "disabled", ReadOnly);
__builder.AddAttribute(10, "max", long.MaxValue);
__builder.AddAttribute(11, "min", long.MinValue);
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
                long valLong = 0;
                // Parsing is fixed to en-US with Number style, so "1,234" reads as 1234 and "7.0"
                // as 7 whatever the server culture is. "7.5", or anything past the Int64 range,
                // fails and gives 0.
                _ = long.TryParse(val, NumberStyles.Number, CultureInfo.GetCultureInfo("en-US"), out valLong);
                BoundValue = valLong;
            }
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
                long valLong = 0;
                // This handler uses the current culture and Integer style, so while typing, a
                // group separator or decimal point makes the value 0 until the change event parses
                // it again.
                _ = long.TryParse(val, out valLong);
                BoundValue = valLong;
            }
            OnInput?.Invoke();
            if (OnInputAsync == null)
                return;
            await OnInputAsync.Invoke();
        }
    }
}
