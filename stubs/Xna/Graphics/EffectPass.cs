// Stand-in for XNA 3.1 (see README.md): the passes of an effect technique.

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// The passes of a technique: just pass 0.
    /// </summary>
    public sealed class EffectPassCollection
    {
        private readonly EffectPass[] passes = { new EffectPass() };

        internal EffectPassCollection()
        {
        }

        public EffectPass this[int index]
        {
            get { return this.passes[index]; }
        }
    }

    /// <summary>
    /// One pass of a technique; beginning and ending it does nothing.
    /// </summary>
    public sealed class EffectPass
    {
        internal EffectPass()
        {
        }

        public void Begin()
        {
        }

        public void End()
        {
        }
    }
}
