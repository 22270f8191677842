/*
 * Component that binds a DisplayObject to a DisplayContainer layer and keeps the two in step with
 * engine data. Most properties forward straight to the display object, so they throw if none is
 * set. The object is attached to its layer only once the component is initialized and both object
 * and layer exist; setting either one later re-attaches, and dispose detaches. Each update copies
 * the optional Position and Rotation onto the object and advances the frame animation, whose
 * completion calls playCompleteHandler.
 */
using Microsoft.Xna.Framework;
using System;
using ActionLib.Common.Utils;
using ActionLib.Display;
using ActionLib.Display.Utils;
using ActionLib.Engine.Core;
using ActionLib.Engine.Data;

namespace ActionLib.Engine.Renderers
{
	public class DisplayObjectRenderer : Component, IFrameAnimable
	{
		public Action<DisplayObjectRenderer> playCompleteHandler;

		private FrameAnimation _animation;
		private DisplayObject _displayObject;
		private DisplayContainer _layer;
		private Position _renderPosition;
		private Rotation _renderRotation;
		/// <summary>
		/// -1 means no saved index, so attaching appends on top; it is reset to -1 whenever the
		/// layer changes.
		/// </summary>
		private int _childIndex = -1;

		public DisplayObjectRenderer() : base() {
			_animation = new FrameAnimation(this);
			// Completion of the frame animation is forwarded through EventUtil.dispatch to
			// whatever playCompleteHandler holds at that moment, passing this renderer.
			_animation.completeHandler = () => { EventUtil.dispatch(playCompleteHandler,this); };
			callVirtualMethods = false;
		}

		public DisplayObjectRenderer(DisplayObject content) : this() {
			displayObject = content;
		}

		public Color color {
			get { return _displayObject.color; }
			set { _displayObject.color = value; }
		}

		public float brightness {
			get { return _displayObject.brightness; }
			set { _displayObject.brightness = value; }
		}

		public Vector2 size {
			get { return _displayObject.size; }
			set { _displayObject.size = value; }
		}

		public float width {
			get { return _displayObject.width; }
			set { _displayObject.width = value; }
		}

		public float height {
			get { return _displayObject.height; }
			set { _displayObject.height = value; }
		}

		public int currentFrame {
			get { return _displayObject.currentFrame; }
			set { _displayObject.currentFrame = value; }
		}

		public int totalFrames {
			get { return _displayObject.totalFrames; }
		}

		public float alpha {
			get { return _displayObject.alpha; }
			set { _displayObject.alpha = value; }
		}

		public float scaleXY {
			get { return _displayObject.scaleXY; }
			set { _displayObject.scaleXY = value; }
		}

		public Vector2 scale {
			get { return _displayObject.scale; }
			set { _displayObject.scale = value; }
		}

		public float scaleX {
			get { return _displayObject.scaleX; }
			set { _displayObject.scaleX = value; }
		}

		public float scaleY {
			get { return _displayObject.scaleY; }
			set { _displayObject.scaleY = value; }
		}

		public float rotation {
			get { return _displayObject.rotation; }
			set { displayObject.rotation = value; }
		}

		public bool visible {
			get { return _displayObject.visible; }
			set { _displayObject.visible = value; }
		}

		public Vector2 position {
			get { return _displayObject.position; }
			set { _displayObject.position = value; }
		}

		public float x {
			get { return _displayObject.x; }
			set { _displayObject.x = value; }
		}

		public float y {
			get { return _displayObject.y; }
			set { _displayObject.y = value; }
		}

		public bool useParentColor {
			get { return _displayObject.useParentColor; }
			set { _displayObject.useParentColor = value; }
		}

		public Position renderPosition {
			get { return _renderPosition; }
			set {
				_renderPosition = value;
				// Applied at once when both the object and the position are present; onUpdate then
				// re-applies it every tick, so the object keeps following the Position.
				if (_displayObject != null && _renderPosition != null) {
					_displayObject.position = _renderPosition.toVector();
				}
			}
		}

		public Rotation renderRotation {
			get { return _renderRotation; }
			set {
				_renderRotation = value;
				if (_displayObject != null && _renderRotation != null) {
					_displayObject.rotation = (float) _renderRotation.angle;
				}
			}
		}

		public DisplayObject displayObject {
			get { return _displayObject; }
			set {
				// Stopping the animation and dropping the complete handler first means a handler
				// set for the old object never fires for the new one.
				resetAnimation();

				if (_displayObject != null) {
					_displayObject.detachFromContainer();
				}
				_displayObject = value;

				if (_displayObject != null) {
					// The new object takes the component's name and the animation adopts its
					// ticksPerFrame; attaching waits for initialize if the component is not yet
					// initialized.
					_displayObject.name = name;
					animation.ticksPerFrame = _displayObject.ticksPerFrame;
					if (isInitialized && _layer != null) {
						attachDisplayObject();
					}
				}
			}
		}

		public DisplayContainer layer {
			get { return _layer; }
			set {
				// Setting the same layer again is a no-op and keeps the saved index.
				if (_layer==value) return;
				_layer = value;
				_childIndex = -1;
				if (isInitialized && _displayObject != null) {
					if (_layer != null) {
						attachDisplayObject();
					} else {
						_displayObject.detachFromContainer();
					}
				}
			}
		}

		public int childIndex {
			// While attached, the live index in the parent wins; otherwise the saved index is
			// returned, -1 if none.
			get { return _displayObject!=null && _displayObject.parent!=null ? _displayObject.parent.getChildIndex(_displayObject) : _childIndex; }
			set {
				_childIndex = value;
				if (_displayObject!=null && _displayObject.parent!=null) {
					// Clamped to the parent's valid range, e.g. 7 among 3 children becomes 2,
					// while the raw value stays saved for the next attach.
					_displayObject.parent.setChildIndex(_displayObject,MathUtil.claimInt(_childIndex,0,_displayObject.parent.numChildren-1));
				}
			}
		}

		public FrameAnimation animation {
			get { return _animation; }
		}

		public int ticksPerFrame {
			get { return _animation.ticksPerFrame; }
			set { _animation.ticksPerFrame = value; }
		}

		/// <summary>
		/// Attaches any object and layer set before initialization, then enables updates and calls
		/// the onInitialize hook.
		/// </summary>
		override internal void initialize(Core.Engine engine) {
			base.initialize(engine);
			if (_displayObject != null && _layer != null) {
				attachDisplayObject();
			}
			isUpdatable = true;
			onInitialize();
		}

		override internal void dispose() {
			// The onDispose hook runs while the object is still attached; the handler is cleared
			// so no completion callback fires after disposal.
			onDispose();
			if (_displayObject != null) {
				_displayObject.detachFromContainer();
			}
			playCompleteHandler = null;
			base.dispose();
		}

		override protected void onUpdate() {
			// Position and rotation are pushed every tick when set; the animation advances only
			// while it is active.
			if (_displayObject == null) return;
			if (_renderPosition != null) {
				_displayObject.position = _renderPosition.toVector();
			}
			if (_renderRotation != null) {
				_displayObject.rotation = (float) _renderRotation.angle;
			}
			if (_animation.isActive) {
				_animation.update();
			}
		}

		public void bringToTop() {
			DisplayUtil.bringToTop(displayObject);
		}

		public void sendToBack() {
			DisplayUtil.sendToBack(displayObject);
		}

		public DisplayObjectRenderer onPlayComplete(Action<DisplayObjectRenderer> action) {
			playCompleteHandler = action;
			return this;
		}

		/// <summary>
		/// Does nothing here; subclasses override it to drop their content.
		/// </summary>
		virtual public void clear() {}

		protected void resetAnimation() {
			playCompleteHandler = null;
			animation.isActive = false;
		}

		private void attachDisplayObject()
		{
			if (_childIndex>=0) {
				// A saved index is clamped to the layer's current size, e.g. 5 in a layer of 2
				// children inserts at 2, on top.
				_layer.addChildAt(_displayObject,MathUtil.claimInt(_childIndex,0,_layer.numChildren));
			} else {
				_layer.addChild(_displayObject);
			}
		}
	}
}
