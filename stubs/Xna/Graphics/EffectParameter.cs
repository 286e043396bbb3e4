// Stand-in for XNA 3.1 (see README.md): effect parameters, made on first use.

using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// An effect's parameters by name; asking for a name makes that parameter.
    /// </summary>
    public sealed class EffectParameterCollection
    {
        private readonly Dictionary<string, EffectParameter> parameters = new Dictionary<string, EffectParameter>();

        internal EffectParameterCollection()
        {
        }

        public EffectParameter this[string name]
        {
            get
            {
                EffectParameter parameter;
                if (!this.parameters.TryGetValue(name, out parameter))
                {
                    parameter = new EffectParameter();
                    this.parameters.Add(name, parameter);
                }
                return parameter;
            }
        }
    }

    /// <summary>
    /// One effect parameter; it keeps the last value set.
    /// </summary>
    public sealed class EffectParameter
    {
        internal EffectParameter()
        {
        }

        internal object Value { get; private set; }

        public void SetValue(Texture2D value)
        {
            this.Value = value;
        }

        public void SetValue(float value)
        {
            this.Value = value;
        }
    }
}
