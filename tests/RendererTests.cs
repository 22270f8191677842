/*
 * Tests three renderers: sprite, display container and movie clip. Each test builds a
 * DisplayContainer layer and starts its components through EngineTest.start. It then advances
 * frames with Stage.update and checks where the display objects sit in the tree.
 */
using ActionLib.Display;
using ActionLib.Engine.Actions;
using ActionLib.Engine.Core;
using ActionLib.Engine.Data;
using ActionLib.Engine.Renderers;
using ActionLib.Engine.Resources;
using Microsoft.Xna.Framework;
using Xunit;

namespace ActionLibTests
{
    public class RendererTests : EngineTest
    {
        [Fact]
        public void spriteRendererShowsItsSpriteOnTheLayer()
        {
            var layer = new DisplayContainer();
            var position = new Position(5, 6);
            var renderer = new SpriteRenderer(new SpriteResource(), layer);
            renderer.renderPosition = position;
            renderer.renderRotation = new Rotation(1);
            // After start, childIndex is read from the sprite's place in the layer. The layer
            // holds only that sprite, so the 5 set here reads back as 0.
            renderer.childIndex = 5;
            start(Entity.fromComponents(renderer));
            Assert.Same(layer, renderer.sprite.parent);
            Assert.Equal(0, renderer.childIndex);

            layer.addChild(new Sprite());
            renderer.childIndex = 10;
            // With two children in the layer, asking for index 10 reads back as 1, the last index.
            Assert.Equal(1, renderer.childIndex);
            renderer.sendToBack();
            Assert.Equal(0, renderer.childIndex);
            renderer.bringToTop();
            Assert.Equal(1, renderer.childIndex);

            // The Position object is changed in place, and the renderer picks up the new x on the
            // next Stage.update, giving (7, 6).
            position.x = 7;
            Stage.update();
            var resource = new SpriteResource();
            // Replacing the resource keeps the same sprite, so its position, rotation and child
            // index stay as they were.
            renderer.resource = resource;
            Assert.Same(resource, renderer.sprite.resource);
            Assert.Equal(new Vector2(7, 6), renderer.position);
            Assert.Equal(1, renderer.rotation);
            Assert.Equal(1, renderer.childIndex);

            // Clearing takes only this renderer's sprite off the layer, so the sprite added above
            // remains and the layer has 1 child.
            renderer.clear();
            Assert.Null(renderer.sprite.parent);
            Assert.Equal(1, layer.numChildren);
        }

        [Fact]
        public void containerRendererHoldsChildrenUntilCleared()
        {
            var layer = new DisplayContainer();
            var back = new Sprite();
            var front = new Sprite();
            var renderer = new DisplayContainerRenderer(back, front);
            renderer.layer = layer;
            start(renderer);
            Assert.Same(layer, renderer.container.parent);
            // Children are added in constructor order, so back is at index 0 and front at index 1.
            Assert.Equal(1, renderer.container.getChildIndex(front));

            renderer.clear();
            // Clearing empties the container but leaves the container itself on the layer.
            Assert.Equal(0, renderer.container.numChildren);
            Assert.Null(back.parent);
            Assert.Same(layer, renderer.container.parent);
        }

        [Fact]
        public void movieClipPlaysItsFramesThenCallsItsHandler()
        {
            var layer = new DisplayContainer();
            var hidden = new MovieClipRenderer(new MovieClipResource(2, 2), layer);
            var removed = new MovieClipRenderer(new MovieClipResource(2, 1), layer);
            // Setting animation.isActive starts playback, and the given action runs when playback
            // completes.
            hidden.onPlayComplete(RenderActions.hide).animation.isActive = true;
            removed.onPlayComplete(ElementActions.remove).animation.isActive = true;
            start(hidden, removed);

            var frames = new int[4];
            for (var i = 0; i < 4; i++)
            {
                Assert.True(hidden.visible);
                Stage.update();
                frames[i] = hidden.currentFrame;
            }

            // The clip reaches its last frame, 1, and stays there. visible was still true before
            // the fourth update, so hide ran during that update.
            Assert.Equal(new[] { 0, 1, 1, 1 }, frames);
            Assert.False(hidden.visible);
            // The remove action disposes the renderer and detaches its clip, while hide leaves the
            // hidden clip on the layer.
            Assert.True(removed.isDisposed);
            Assert.Null(removed.clip.parent);
            Assert.Same(layer, hidden.clip.parent);
        }
    }
}
