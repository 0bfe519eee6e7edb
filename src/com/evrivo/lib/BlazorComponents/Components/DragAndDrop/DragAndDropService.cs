/*
 * Shares one drag between components: StartDrag stores the data and zone, Accepts compares a
 * target's zone, and ClearData empties only the data, leaving Zone set.
 */
namespace com.evrivo.lib.BlazorComponents.Components.DragAndDrop
{
    public class DragAndDropService
    {
        public object Data { get; set; }
        public string Zone { get; set; }

        public void StartDrag(object data, string zone)
        {
            Data = data;
            Zone = zone;
        }

        public bool Accepts(string zone)
        {
            return Zone == zone;
        } 

        public void ClearData() 
        {
            Data = null;
        }

    }
}
