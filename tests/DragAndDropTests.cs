/*
 * Checks that a Draggable hands its Data to a DropTarget only when their zones match and dragging
 * is enabled. The constructor registers DragAndDropService as scoped, as the app does, so every
 * component in one test shares an instance. RenderZone puts all draggables and the target in one
 * render tree, and the tests fire dragstart on one div and drop on another.
 */
using Bunit;
using com.evrivo.lib.BlazorComponents.Components.DragAndDrop;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace com.evrivo.lib.BlazorComponents.Tests
{
    public class DragAndDropTests : BunitContext
    {
        private readonly List<string> _dropped = new();

        public DragAndDropTests()
        {
            Services.AddScoped<DragAndDropService>();
        }

        /// <summary>
        /// Renders the Draggables (zone, data, enabled) beside one DropTarget of zone "A", as a
        /// page would, and returns their divs followed by the target's.
        /// </summary>
        private IReadOnlyList<AngleSharp.Dom.IElement> RenderZone(params (string Zone, string Data, bool Enabled)[] draggables)
        {
            var cut = Render(b =>
            {
                foreach (var (zone, data, enabled) in draggables)
                {
                    b.OpenComponent<Draggable<string>>(0);
                    b.AddAttribute(1, "Zone", zone);
                    b.AddAttribute(2, "Data", data);
                    b.AddAttribute(3, "Enabled", enabled);
                    b.CloseComponent();
                }
                b.OpenComponent<DropTarget<string>>(4);
                b.AddAttribute(5, "Zone", "A");
                b.AddAttribute(6, "Drop", (Action<string>)_dropped.Add);
                b.CloseComponent();
            });
            // FindAll returns the divs in document order, so with n draggables the target's div
            // sits at index n.
            return cut.FindAll("div");
        }

        [Fact]
        public void Draggable_dropped_on_a_target_of_its_zone_hands_its_Data()
        {
            var divs = RenderZone(("A", "a", true));

            divs[0].DragStart();
            divs[1].Drop();

            Assert.Equal(new[] { "a" }, _dropped);
        }

        [Fact]
        public void Draggable_of_another_zone_or_disabled_hands_nothing()
        {
            var divs = RenderZone(("B", "b", true), ("A", "off", false));
            // The disabled Draggable renders draggable="false", yet its dragstart is still fired
            // below to show that its drop hands nothing.
            Assert.Equal("false", divs[1].GetAttribute("draggable"));

            divs[0].DragStart();
            divs[2].Drop();
            divs[1].DragStart();
            divs[2].Drop();

            Assert.Empty(_dropped);
        }
    }
}
