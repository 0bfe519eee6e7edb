/*
 * Generic base for the input components. It holds the Value/ValueChanged binding pair, an Id fixed
 * per instance, shared styling parameters and sync and async change and input hooks that
 * subclasses call. Subclasses write through BoundValue, which only notifies the parent. Value
 * itself changes when the parent passes the new value back in, or through Clear.
 */
#nullable enable

using Microsoft.AspNetCore.Components;
using System;
using System.Threading.Tasks;

namespace com.evrivo.lib.BlazorComponents.Components.Inputs
{
    public abstract class AComponentBase<T> : ComponentBase
    {
        #region DELEGATES

        public delegate void OnInputMethod();

        public delegate Task OnInputMethodAsync();

        public delegate void OnChangeMethod();

        public delegate Task OnChangeMethodAsync();

        #endregion DELEGATES

        #region METHODS

        /// <summary>
        /// Sets Value to default(T): null for string and double?, false for bool. It then notifies
        /// the parent and queues a re-render.
        /// </summary>
        public async Task Clear()
        {
            Value = default(T)!;
            await ValueChanged.InvokeAsync(Value);
            StateHasChanged();
        }

        /// <summary>
        /// StateHasChanged queues a render, and the short delay yields so the render can run before
        /// the caller continues.
        /// </summary>
        public async Task UpdateView()
        {
            StateHasChanged();
            await Task.Delay(1);
        }

        #endregion METHODS

        #region PROPERTIES

        /// <summary>
        /// Generated once per instance and never changed afterwards.
        /// </summary>
        public string Id { get; } = Guid.NewGuid().ToString();

        [Parameter]
        public string? Class { get; set; }

        [Parameter]
        public string? Style { get; set; }

        [Parameter]
        public T Value { get; set; }

        public T BoundValue
        {
            get
            {
                return Value;
            }

            set
            {
                // Fire-and-forget: the returned task is discarded and not awaited, and Value
                // itself is left unchanged here.
                _ = ValueChanged.InvokeAsync(value);
            }
        }

        [Parameter]
        public EventCallback<T> ValueChanged { get; set; }

        [Parameter]
        public string? Placeholder { get; set; }

        [Parameter]
        public bool ReadOnly { get; set; }

        [Parameter]
        public OnChangeMethod? OnChange { get; set; }

        [Parameter]
        public OnChangeMethodAsync? OnChangeAsync { get; set; }

        [Parameter]
        public OnInputMethod? OnInput { get; set; }

        [Parameter]
        public OnInputMethodAsync? OnInputAsync { get; set; }

        #endregion PROPERTIES
    }
}
