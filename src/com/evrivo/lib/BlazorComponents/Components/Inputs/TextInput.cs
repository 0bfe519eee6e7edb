/*
 * Renders a text input with a datalist of suggestions. It copies the raw text into BoundValue on
 * every change and input event, then runs the matching sync callback before awaiting the async
 * one. No parsing or trimming is done, so an empty field gives "" rather than null.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace com.evrivo.lib.BlazorComponents.Components.Inputs
{
    public class TextInput: AComponentBase<string>
    {
        /// <summary>
        /// A null list makes the loop in BuildRenderTree throw.
        /// </summary>
        [Parameter]
        public List<string> DataList { get; set; }= new List<string>();

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            
__builder.OpenElement(0, "input");
__builder.AddAttribute(1, "type", "text");
__builder.AddAttribute(2, "style", Style);
__builder.AddAttribute(3, "class", Class + " " + (ReadOnly ? "disabled" : ""));
__builder.AddAttribute(4, "value", Value);
__builder.AddAttribute(5, "placeholder", Placeholder);
// The input finds its suggestions by the id "data-" plus Id, so two instances with the same Id
// would share the first datalist on the page.
__builder.AddAttribute(6, "list", "data-"+Id);
__builder.AddAttribute(7, "disabled", ReadOnly);
__builder.AddAttribute(8, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, OnChangeEvent));
__builder.AddAttribute(9, "oninput", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, OnInputEvent));
__builder.CloseElement();
__builder.AddMarkupContent(10, "\n\n");
__builder.OpenElement(11, "datalist");
__builder.AddAttribute(12, "id", "data-"+Id);
 
            foreach (var item in DataList)
            {
                
__builder.OpenElement(13, "option");
// Each suggestion uses the same text as its value and its label.
__builder.AddAttribute(14, "value", item);
__builder.AddContent(15, item);
__builder.CloseElement();

            }

            
__builder.CloseElement();
        }

        public async Task OnChangeEvent(ChangeEventArgs arg)
        {
            BoundValue = arg?.Value?.ToString();
            OnChange?.Invoke();
            if (OnChangeAsync == null)
                return;
            await OnChangeAsync.Invoke();
        }

        private async Task OnInputEvent(ChangeEventArgs arg)
        {
            BoundValue = arg?.Value?.ToString();
            OnInput?.Invoke();
            if (OnInputAsync == null)
                return;
            await OnInputAsync.Invoke();
        }
    }
}
