/*
 * Renderer that shows one Sprite from a SpriteResource, reusing the same sprite instance whenever
 * the resource changes and exposing its flip flags.
 */
using Microsoft.Xna.Framework;
using ActionLib.Display;
using ActionLib.Engine.Resources;

namespace ActionLib.Engine.Renderers
{
	public class SpriteRenderer : DisplayObjectRenderer
	{
		private readonly Sprite _sprite = new Sprite();

		public SpriteRenderer() : base() {}

		public SpriteRenderer(SpriteResource resource) : this() {
			this.resource = resource;
		}

		public SpriteRenderer(SpriteResource resource, DisplayContainer layer) : this(resource) {
			this.layer = layer;
		}

		public SpriteResource resource {
			get { return _sprite.resource; }
			set {
				resetAnimation();
				// Null detaches and resets the sprite only when it is the current object; either
				// way displayObject becomes null, so clear() leaves nothing shown.
				if (value == null) {
					if (displayObject == _sprite) {
						_sprite.detachFromContainer();
						_sprite.reuse();
					}
					displayObject = null;
				} else if (displayObject == _sprite) {
					// Changing the resource on a shown sprite keeps position, rotation and
					// useParentColor across reuse().
					Vector2 p = _sprite.position;
					float r = _sprite.rotation;
					bool c = _sprite.useParentColor;
					_sprite.reuse();
					_sprite.resource = value;
					_sprite.position = p;
					_sprite.rotation = r;
					_sprite.useParentColor = c;
				} else {
					// First resource, or another object was shown: assigning displayObject
					// attaches the sprite if the component is initialized with a layer.
					_sprite.resource = value;
					displayObject = _sprite;
				}
			}
		}

		public Sprite sprite {
			get { return _sprite; }
		}

		public bool flipHorizontal {
			get { return _sprite.flipHorizontal; }
			set { _sprite.flipHorizontal = value; }
		}

		public bool flipVertical {
			get { return _sprite.flipVertical; }
			set { _sprite.flipVertical = value; }
		}

		override public void clear() {
			resource = null;
		}
	}
}
