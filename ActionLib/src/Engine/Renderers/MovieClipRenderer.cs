/*
 * Renderer that shows a MovieClip loaded from a MovieClipResource, reusing one clip instance
 * across resource changes.
 */
using Microsoft.Xna.Framework;
using ActionLib.Display;
using ActionLib.Engine.Resources;

namespace ActionLib.Engine.Renderers
{
	public class MovieClipRenderer : DisplayObjectRenderer
	{
		/// <summary>
		/// Created for every instance; the constructor taking a MovieClip replaces it with the
		/// given clip.
		/// </summary>
		private readonly MovieClip _clip = new MovieClip();

		public MovieClipRenderer() : base() {}

		public MovieClipRenderer(MovieClipResource resource) : this() {
			this.resource = resource;
		}

		public MovieClipRenderer(MovieClip clip) : this() {
			displayObject = _clip = clip;
		}

		public MovieClipRenderer(MovieClipResource resource, DisplayContainer layer) : this(resource) {
			this.layer = layer;
		}

		public MovieClipResource resource {
			get { return (MovieClipResource) _clip.resource; }
			set {
				resetAnimation();
				// Null detaches and resets the clip only if it is the current object, then clears
				// displayObject.
				if (value == null) {
					if (displayObject == _clip) {
						_clip.detachFromContainer();
						_clip.reuse();
					}
					displayObject = null;
				} else if (displayObject == _clip) {
					// Swapping the resource on a shown clip carries position, rotation and
					// useParentColor across reuse().
					Vector2 p = _clip.position;
					float r = _clip.rotation;
					bool c = _clip.useParentColor;
					_clip.reuse();
					_clip.resource = value;
					_clip.position = p;
					_clip.rotation = r;
					_clip.useParentColor = c;
				} else {
					_clip.resource = value;
					displayObject = _clip;
				}
			}
		}

		public MovieClip clip {
			get { return _clip; }
		}

		override public void clear() {
			resource = null;
		}
	}
}
