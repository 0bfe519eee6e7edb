/*
 * Renders a switch as a div with an inner element whose classes follow BoundValue. A click flips
 * BoundValue and then runs the change callbacks before the input callbacks, sync before async in
 * each pair.
 */
using System;
using System.Threading.Tasks;

namespace com.evrivo.lib.BlazorComponents.Components.Inputs
{
    public class ToggleSwitchInput : AComponentBase<bool>, IToggleInput
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            
__builder.OpenElement(0, "div");
// True gives the container toggle-enabled and the inner element baloonb; false gives
// toggle-disabled and baloonf.
__builder.AddAttribute(1, "class", "toggle-switch-container "+(BoundValue ? "toggle-enabled" : "toggle-disabled") + " " + Class);
__builder.AddAttribute(2, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, OnClick));
__builder.AddAttribute(3, "b-xvzfvs4o4y");
__builder.OpenElement(4, "div");
__builder.AddAttribute(5, "class", "toggle-switch-baloon "+(BoundValue ? "baloonb" : "baloonf"));
__builder.AddAttribute(6, "b-xvzfvs4o4y");
__builder.CloseElement();
__builder.AddMarkupContent(7, "\n    <div class=\"toggle-switch-btn\" b-xvzfvs4o4y></div>");
__builder.CloseElement();
        }

        private async Task OnClick()
        {
            // The flip comes first, so every callback reads the new state.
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
