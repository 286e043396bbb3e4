// Stand-in for XNA 3.1 (see README.md): a shader effect, which shades nothing.

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A shader effect. It takes whatever parameter and technique names the code asks for; nothing is shaded.
    /// </summary>
    public sealed class Effect
    {
        private readonly EffectParameterCollection parameters = new EffectParameterCollection();
        private readonly EffectTechniqueCollection techniques = new EffectTechniqueCollection();
        private EffectTechnique currentTechnique;

        internal Effect()
        {
            this.currentTechnique = new EffectTechnique();
        }

        public EffectParameterCollection Parameters
        {
            get { return this.parameters; }
        }

        public EffectTechniqueCollection Techniques
        {
            get { return this.techniques; }
        }

        public EffectTechnique CurrentTechnique
        {
            get { return this.currentTechnique; }
            set { this.currentTechnique = value; }
        }

        public void Begin()
        {
        }

        public void End()
        {
        }
    }
}
