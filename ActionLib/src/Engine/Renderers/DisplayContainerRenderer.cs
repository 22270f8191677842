/*
 * Renderer built around one DisplayContainer, held both as the base display object and in its own
 * readonly field; clear() empties the container's children instead of replacing it.
 */
using Microsoft.Xna.Framework;
using ActionLib.Display;
using ActionLib.Display.Utils;
using ActionLib.Engine.Core;
using ActionLib.Common.Utils;

namespace ActionLib.Engine.Renderers
{
	public class DisplayContainerRenderer : DisplayObjectRenderer
	{
		public readonly DisplayContainer container;

		public DisplayContainerRenderer() : this(new DisplayContainer()) {}

		public DisplayContainerRenderer(DisplayContainer container) : base(container) {
			this.container = container;
		}

		/// <summary>
		/// Chains to the parameterless constructor, so a fresh container exists before the children
		/// are added in order.
		/// </summary>
		public DisplayContainerRenderer(params DisplayObject[] children) : this() {
			foreach (DisplayObject child in children) {
				container.addChild(child);
			}
		}

		override public void clear()
		{
			container.removeChildren();
		}
	}
}
