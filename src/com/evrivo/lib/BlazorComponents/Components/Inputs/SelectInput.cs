/*
 * Renders a select whose options carry each item's value as JSON text, so a TValue that Json.NET
 * can serialise travels through the browser and is read back. On change, the chosen text is
 * deserialised into Value, then ValueChanged is awaited, then OnChange and OnChangeAsync run in
 * that order. When Disabled is true, the select renders without a change handler and without the
 * empty option.
 */
using Microsoft.AspNetCore.Components;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace com.evrivo.lib.BlazorComponents.Components.Inputs
{
    public class SelectInput<TValue>:ComponentBase
    {
        [Parameter]
        public OnChangeMethod OnChange { get; set; }
        [Parameter]
        public OnChangeMethodAsync OnChangeAsync { get; set; }
        [Parameter]
        public bool StartEmptyValue { get; set; }
        /// <summary>
        /// A parent that passes null instead of a list makes the foreach in BuildRenderTree throw.
        /// </summary>
        [Parameter]
        public IEnumerable<SelectInputItem> Datas { get; set; } = new List<SelectInputItem>();

        [Parameter]
        public TValue Value { get; set; }
        [Parameter]
        public EventCallback<TValue> ValueChanged { get; set; }

        [Parameter]
        public string SelectStyle { get; set; }
        [Parameter]
        public string OptionStyle { get; set; }
        [Parameter]
        public string SelectClass { get; set; }
        [Parameter]
        public string OptionClass { get; set; }
        [Parameter]
        public bool Disabled { get; set; }

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            if (Disabled)
            {
                
__builder.OpenElement(0, "select");
__builder.AddAttribute(1, "style", SelectStyle);
__builder.AddAttribute(2, "class", SelectClass);
// Added with no value, the attribute is present, which the browser reads as disabled.
__builder.AddAttribute(3, "disabled");
 
                foreach (var item in Datas)
                {
                    
__builder.OpenElement(4, "option");
__builder.AddAttribute(5, "style", OptionStyle);
__builder.AddAttribute(6, "class", OptionClass);
// For an int 5 the value is 5, and for the string a it is "a" with quotes, matching what
// DeserializeObject reads back.
__builder.AddAttribute(7, "value", JsonConvert.SerializeObject(item.Value));
// Selection compares ToString results, not JSON, so item 5 and Value 5 match. An item whose Value
// is null makes ToString throw.
__builder.AddAttribute(8, "selected", item.Value.ToString() == Value?.ToString());
__builder.AddContent(9, item.Affichage);
__builder.CloseElement();

                }

__builder.CloseElement();
                return;
            }
            
__builder.OpenElement(10, "select");
__builder.AddAttribute(11, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, selectChanged));
__builder.AddAttribute(12, "style", SelectStyle);
__builder.AddAttribute(13, "class", SelectClass);

            // The blank option has no value attribute, so the browser reports its empty text,
            // which selectChanged turns into default.
            if (StartEmptyValue) {
                
__builder.OpenElement(14, "option");
__builder.CloseElement();
            }

            foreach (var item in Datas)
            {
                
__builder.OpenElement(15, "option");
__builder.AddAttribute(16, "style", OptionStyle);
__builder.AddAttribute(17, "class", OptionClass);
__builder.AddAttribute(18, "value", JsonConvert.SerializeObject(item.Value));
__builder.AddAttribute(19, "selected", item.Value.ToString() == Value?.ToString());
__builder.AddContent(20, item.Affichage);
__builder.CloseElement();

            }

            
__builder.CloseElement();
        }

        /// <summary>
        /// Returns a Task, so exceptions thrown by the callbacks reach the event callback that
        /// awaits it.
        /// </summary>
        private async Task selectChanged(ChangeEventArgs args) 
        {
            
            // With no value, "{}" is deserialised instead. The empty option gives "", which
            // becomes TValue's default.
            Value = args.Value?.ToString() == "" ? default : JsonConvert.DeserializeObject<TValue>(args.Value?.ToString()??"{}");
            // ValueChanged is awaited before the other callbacks, so a bound parent value is
            // already updated when they run.
            await ValueChanged.InvokeAsync(Value);
            OnChange?.Invoke();
            if (OnChangeAsync == null)
                return;
            await OnChangeAsync.Invoke();
        }
        
        /// <summary>
        /// One option: Affichage is the text shown, and Value is the data behind it.
        /// </summary>
        public class SelectInputItem
        {
            public string Affichage { get; set; }
            public TValue Value { get; set; }
        }
        public delegate void OnChangeMethod();
        public delegate Task OnChangeMethodAsync();
    }
}
