/*
 * Lets callers reach an object's TweenManager without knowing the object's type.
 */
namespace ActionLib.Motion
{
    public interface IHasTweenManager
    {
        TweenManager tweenManager { get; }
    }
}
