// Stand-in for XNA 3.1 (see README.md): effect techniques, made on first use.

using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// An effect's techniques by name; asking for a name makes that technique.
    /// </summary>
    public sealed class EffectTechniqueCollection
    {
        private readonly Dictionary<string, EffectTechnique> techniques = new Dictionary<string, EffectTechnique>();

        internal EffectTechniqueCollection()
        {
        }

        public EffectTechnique this[string name]
        {
            get
            {
                EffectTechnique technique;
                if (!this.techniques.TryGetValue(name, out technique))
                {
                    technique = new EffectTechnique();
                    this.techniques.Add(name, technique);
                }
                return technique;
            }
        }
    }

    /// <summary>
    /// One technique of an effect, with a single pass.
    /// </summary>
    public sealed class EffectTechnique
    {
        private readonly EffectPassCollection passes = new EffectPassCollection();

        internal EffectTechnique()
        {
        }

        public EffectPassCollection Passes
        {
            get { return this.passes; }
        }
    }
}
