/*
 * Mutable holder of one angle stored as a double; ANGLE exposes it as a float property for motion
 * code, narrowing on read and widening on write.
 */
using Microsoft.Xna.Framework;
using ActionLib.Engine.Core;
using ActionLib.Motion.Properties;

namespace ActionLib.Engine.Data
{
	public class Rotation
	{
		public static readonly FloatProperty<Rotation> ANGLE = new FloatProperty<Rotation>(
			rotation => (float) rotation.angle,
			(rotation, value) => rotation.angle = value
		);

		public double angle;

		public Rotation() : this(0) {}

		public Rotation(double angle) {
			this.angle = angle;
		}

		public void reset()
		{
			angle = 0;
		}
	}
}
