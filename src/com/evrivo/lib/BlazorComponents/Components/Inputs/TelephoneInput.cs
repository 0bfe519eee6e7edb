/*
 * Renders a text input for a phone number. Typing stores the raw text in BoundValue. A change
 * event, and the first render, pass the text through PhoneNumberFormatter and store the result
 * when it differs from Value. A format exception is handed to OnException and OnExceptionAsync and
 * leaves BoundValue as it was; other exceptions are not caught.
 */
using com.evrivo.lib.NetStandard.PhoneUtils.Exceptions;
using Microsoft.AspNetCore.Components;
using System;
using System.Threading.Tasks;
using System.Threading.Tasks.Sources;

namespace com.evrivo.lib.BlazorComponents.Components.Inputs
{
    public class TelephoneInput: AComponentBase<string>
    {
        [Parameter]
        public OnExceptionMethod OnException { get; set; }
        [Parameter]
        public OnExceptionMethodAsync OnExceptionAsync { get; set; }
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            
__builder.OpenElement(0, "input");
__builder.AddAttribute(1, "type", "text");
__builder.AddAttribute(2, "style", Style);
__builder.AddAttribute(3, "class", Class + " " + (ReadOnly ? "disabled" : ""));
__builder.AddAttribute(4, "value", Value);
__builder.AddAttribute(5, "placeholder", Placeholder);
__builder.AddAttribute(6, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, OnChangeEvent));
__builder.AddAttribute(7, "oninput", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, OnInputEvent));
__builder.AddAttribute(8, "disabled", ReadOnly);
__builder.CloseElement();
        }

        public async Task OnChangeEvent(ChangeEventArgs arg)
        {
            string text = arg?.Value?.ToString();
            // The change callbacks run after formatting even when it failed, since OnFormat
            // handles the exception and returns.
            await OnFormat(text);
            OnChange?.Invoke();
            if (OnChangeAsync == null)
                return;
            await OnChangeAsync.Invoke();
        }

        private async Task OnInputEvent(ChangeEventArgs arg)
        {
            // No formatting happens while typing; the raw text is formatted only on change.
            BoundValue = arg?.Value?.ToString();
            OnInput?.Invoke();
            if (OnInputAsync == null)
                return;
            await OnInputAsync.Invoke();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            await base.OnAfterRenderAsync(firstRender);
            if (firstRender) 
            {
                // Formats the value supplied by the parent once the input first appears.
                await OnFormat(Value);
            }
        }

        private async Task OnFormat(string value) 
        {
            if(!string.IsNullOrEmpty(value))
            {
                try
                {
                    value = com.evrivo.lib.NetStandard.PhoneUtils.PhoneNumberFormatter.FormatePhoneNumber(value);
                    // Skipping equal text avoids writing BoundValue when the stored text is
                    // already formatted.
                    if (value != Value)
                    {
                        BoundValue = value;
                    }
                }
                catch (InvalidPhoneNumberFormatException e) 
                {
                    // The sync handler runs first and then the async one is awaited; either may be
                    // null.
                    OnException?.Invoke(e);
                    if (OnExceptionAsync != null)
                    {
                        await OnExceptionAsync.Invoke(e);
                    }
                    return;
                }
            }
            else
            {
                // Null or empty text sets BoundValue to null, so "" is stored as null.
                BoundValue = null;
            }
        }

        public delegate void OnExceptionMethod(InvalidPhoneNumberFormatException exception);
        public delegate Task OnExceptionMethodAsync(InvalidPhoneNumberFormatException exception);
    }
}
