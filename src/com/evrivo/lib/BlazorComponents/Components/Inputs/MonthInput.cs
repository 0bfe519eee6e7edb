/*
 * Lets the user pick a month and a year from two SelectInput<int> lists and exposes the choice as
 * the first day of that month. The year and month live in two fields, taken from the current UTC
 * date until a parent passes Value. Picking in either list writes the field through its property,
 * and then that list's OnChangeAsync reports the rebuilt Value through ValueChanged. SelectInput
 * awaits its own ValueChanged before OnChangeAsync, so the reported date already holds the new
 * pick.
 */
using Com.Evrivo.Lib.DateTimeUtils.Extensions;
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;

namespace com.evrivo.lib.BlazorComponents.Components.Inputs
{
    public class MonthInput: ComponentBase
    {
        private int _year = DateTime.UtcNow.Year;
        private int _month = DateTime.UtcNow.Month;
        private int year
        {
            get => _year;
            set 
            {
                _year = value;
                SetValue();
                
            }
        }
        private int month
        {
            get => _month;
            set
            {
                _month = value;
                SetValue();
            }
        }

        /// <summary>
        /// Building the DateTime throws ArgumentOutOfRangeException if _month is outside 1 to 12.
        /// The Value setter then stores the same year and month back into the fields.
        /// </summary>
        private void SetValue()
        {
            Value = new DateTime(_year, _month, 1);
        }

        /// <summary>
        /// Rebuilt on every read, so each render creates twelve new items with values 1 to 12.
        /// </summary>
        private List<SelectInput<int>.SelectInputItem> months
        {
            get 
            {
                var list = new List<SelectInput<int>.SelectInputItem>();
                for (int i = 1; i<=12;  i++)
                {
                    list.Add(new SelectInput<int>.SelectInputItem 
                    {
                        Value =i,Affichage=i.GetNameMonth()
                    });
                }
                return list;
            }
        }

        /// <summary>
        /// Runs from 1900 to ten years past the current UTC year, which is read again on each loop
        /// pass. With a current year Y, the range 1900 to Y+10 inclusive yields Y−1889 items.
        /// </summary>
        private List<SelectInput<int>.SelectInputItem> years
        {
            get 
            {
                var list = new List<SelectInput<int>.SelectInputItem>();
                int min = 1900;
                while (min <= DateTime.UtcNow.Year+10) 
                {
                    list.Add(new SelectInput<int>.SelectInputItem
                    { 
                        Value = min , Affichage = min.ToString() 
                    });
                    min++;
                }
                return list;
            }
        }

        /// <summary>
        /// Reading always gives day 1 at midnight, so a parent value on the 15th at 14:00 comes
        /// back as the 1st at 00:00 of the same month. Only the year and month of an incoming value
        /// are kept.
        /// </summary>
        [Parameter]
        public DateTime Value
        {
            get 
            {
                return new DateTime(year, month, 1);

            }
            // The setter writes the backing fields directly. Going through the properties would
            // call SetValue and re-enter this setter.
            set
            {
                _year = value.Year;
                _month = value.Month;
            }
        }

        [Parameter]
        public EventCallback<DateTime> ValueChanged { get; set; }
        [Parameter]
        public bool Disabled { get; set; }
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            
__builder.OpenElement(0, "div");
// Disabled picks the grey container class defined in the style block below, and it is also passed
// on to both lists.
__builder.AddAttribute(1, "class", Disabled ? "disabled-container-month-input" : "container-month-input");
__builder.OpenComponent<com.evrivo.lib.BlazorComponents.Components.Inputs.SelectInput<int>>(2);
__builder.AddAttribute(3, "Disabled", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(Disabled));
__builder.AddAttribute(4, "SelectClass", "select-month-input");
__builder.AddAttribute(5, "Datas", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IEnumerable<SelectInput<int>.SelectInputItem>>(months));
// The lambda reads Value when it runs, not at render time, so it sees the month already written by
// the ValueChanged callback below.
__builder.AddAttribute(6, "OnChangeAsync", new SelectInput<int>.OnChangeMethodAsync(() => ValueChanged.InvokeAsync(Value)));
__builder.AddAttribute(7, "Value", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(month));
// The callback assigns through the month property, so SetValue runs. The year list below does the
// same for year.
__builder.AddAttribute(8, "ValueChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Int32>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Int32>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => month = __value, month))));
__builder.CloseComponent();
__builder.AddMarkupContent(9, "\n    ");
__builder.OpenComponent<com.evrivo.lib.BlazorComponents.Components.Inputs.SelectInput<int>>(10);
__builder.AddAttribute(11, "Disabled", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(Disabled));
__builder.AddAttribute(12, "SelectClass", "select-month-input");
__builder.AddAttribute(13, "Datas", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IEnumerable<SelectInput<int>.SelectInputItem>>(years));
__builder.AddAttribute(14, "OnChangeAsync", new SelectInput<int>.OnChangeMethodAsync(() => ValueChanged.InvokeAsync(Value)));
__builder.AddAttribute(15, "Value", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(year));
__builder.AddAttribute(16, "ValueChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Int32>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Int32>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => year = __value, year))));
__builder.CloseComponent();
__builder.CloseElement();
__builder.AddMarkupContent(17, "\n\n\n");
// The style block is emitted with every MonthInput, and its rules apply to the whole page rather
// than only to this component.
__builder.AddMarkupContent(18, "<style>\n    .select-month-input {\n        border: 0px solid transparent;\n        border-radius: 10px;\n        text-align: center;\n        background-color:transparent;\n    }\n\n        .select-month-input:focus-visible {\n            outline: -webkit-focus-ring-color auto 0px;\n        }\n\n    .container-month-input{\n        display: flex;\n        flex-direction: row;\n        border: 1px solid black;\n        border-radius: 10px;\n        max-width: 11rem;\n        color: black;\n        background-color:white;\n    }\n\n    .disabled-container-month-input {\n        display: flex;\n        flex-direction: row;\n        border: 1px solid rgba(118, 118, 118, 0.3);\n        border-radius: 10px;\n        max-width: 11rem;\n        color: rgba(118, 118, 118, 0.3);\n        background-color: rgb(170, 170, 170);\n    }\n\n</style>");
        }
    }
}
