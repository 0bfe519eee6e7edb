/*
 * Renders a div the browser can drag. When a drag starts while Enabled is true, it records Data
 * and Zone in the injected service, where a drop target with a matching zone reads them.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace com.evrivo.lib.BlazorComponents.Components.DragAndDrop
{
    public class Draggable<T>:ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            
__builder.OpenElement(0, "div");
// With "false" the div itself cannot be dragged, and no grab cursor is added to the style.
__builder.AddAttribute(1, "draggable", Enabled ? "true" : "false");
__builder.AddAttribute(2, "ondragstart", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.DragEventArgs>(this, OnDragStart));
__builder.AddAttribute(3, "style", Style + " " + (Enabled?"cursor: grab;":""));
__builder.AddAttribute(4, "class", Class);
__builder.AddContent(5, ChildContent);
__builder.CloseElement();
        }

        [Parameter]
        public RenderFragment ChildContent { get; set; }

        [Parameter]
        public string Zone { get; set; }
        [Parameter]
        public T Data { get; set; }
        [Parameter]
        public bool Enabled { get; set; } = true;

        [Parameter]
        public string Style { get; set; }
        [Parameter]
        public string Class { get; set; }

        private void OnDragStart()
        {
            // A child element such as an image can still start a drag that bubbles up to this div,
            // so Enabled is checked again here.
            if (!Enabled) 
            {
                return;
            }
            // Data is stored as object, so the receiving drop target casts it back and needs the
            // same T.
            DragAndDropService.StartDrag(Data, Zone);
            
        }

        /// <summary>
        /// Draggables and drop targets share drag state only if they are given the same service
        /// instance.
        /// </summary>
        [Inject]
        DragAndDropService DragAndDropService { get; set; }

    }
}
