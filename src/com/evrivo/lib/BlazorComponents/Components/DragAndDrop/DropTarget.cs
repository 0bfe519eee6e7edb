using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using System;

namespace com.evrivo.lib.BlazorComponents.Components.DragAndDrop
{
    /// <summary>
    /// Area that accepts drops from Draggables of the same zone and hands their data to Drop.
    /// </summary>
    public class DropTarget<T>:ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            
__builder.OpenElement(0, "div");
// Cancelling dragover in the browser is what lets the element receive drop events at all.
__builder.AddAttribute(1, "ondragover", "event.preventDefault()");
__builder.AddAttribute(2, "ondrop", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.DragEventArgs>(this, OnDrop));
__builder.AddAttribute(3, "style", Style);
__builder.AddAttribute(4, "class", Class);
__builder.AddContent(5, ChildContent);
__builder.CloseElement();
        }

        [Parameter]
        public RenderFragment ChildContent { get; set; }

        [Parameter]
        public string Zone { get; set; }
        [Parameter]
        public string Style { get; set; }
        [Parameter]
        public string Class { get; set; }
        [Parameter]
        public Action<T> Drop { get; set; }

        private void OnDrop()
        {
            // Nothing is done when no handler is set or the zones differ. The cast throws if the
            // stored data is not a T. Handed data is cleared so a later drop does not hand it again.
            if(Drop!=null && DragAndDropService.Accepts(Zone))
            {
                Drop.Invoke((T)DragAndDropService.Data);
                DragAndDropService.ClearData();
            }
        }

        [Inject]
        DragAndDropService DragAndDropService { get; set; }
    }
}
