/*
 * Renders a clickable div labelled "Activé" or "Désactivé" according to BoundValue. Each click
 * flips BoundValue, runs OnChange and awaits OnChangeAsync, then runs OnInput and awaits
 * OnInputAsync, so a handler bound to either event sees the new value.
 */
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Threading.Tasks;

namespace com.evrivo.lib.BlazorComponents.Components.Inputs
{
    public class ToggleButtonInput:AComponentBase<bool>,IToggleInput
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Only one of the two divs is rendered, because the true branch returns early.
            if (BoundValue)
            {
                
__builder.OpenElement(0, "div");
__builder.AddAttribute(1, "class", "toggle-button-container toggle-enabled " + Class);
__builder.AddAttribute(2, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, OnClick));
__builder.AddAttribute(3, "b-xrse1eawyi");
__builder.AddMarkupContent(4, "\n        Activé\n    ");
__builder.CloseElement();
                return;
            }
            
__builder.OpenElement(5, "div");
__builder.AddAttribute(6, "class", "toggle-button-container toggle-disabled " + Class);
__builder.AddAttribute(7, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, OnClick));
__builder.AddAttribute(8, "b-xrse1eawyi");
__builder.AddMarkupContent(9, "\n        Désactivé\n    ");
__builder.CloseElement();
        }

        private async Task OnClick()
        {
            // The flip comes first, so every callback reads the new state, and an async change
            // callback is awaited before the input callbacks start.
            BoundValue = !BoundValue;
            OnChange?.Invoke();
            if(OnChangeAsync!=null)
                await OnChangeAsync.Invoke();
            OnInput?.Invoke();
            if (OnInputAsync != null)
                await OnInputAsync.Invoke();
        }
    }
}
