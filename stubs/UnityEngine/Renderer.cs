// Unity engine stand-in: the materials an object is drawn with. Nothing is drawn.
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] shared = new Material[0];
        bool ownCopies;

        public Material material
        {
            get { return materials[0]; }
            set
            {
                shared = new[] { value };
                ownCopies = false;
            }
        }

        /// <summary>This renderer's own copies of its materials, made on first use.</summary>
        public Material[] materials
        {
            get
            {
                if (!ownCopies)
                    shared = Array.ConvertAll(shared, m => new Material(m.name) { color = m.color });
                ownCopies = true;
                return shared;
            }
        }
    }
}
