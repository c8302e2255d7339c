/*
 * Caches one material per shader name. The material is created on the first Get, and later calls
 * return that same instance. Dispose destroys every cached material and empties the cache, so a
 * later Get builds a new one.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.PostProcessing
{
    // Central material factory
    public sealed class MaterialFactory : IDisposable
    {
        Dictionary<string, Material> m_Materials;

        public MaterialFactory()
        {
            m_Materials = new Dictionary<string, Material>();
        }

        public Material Get(string shaderName)
        {
            Material material;

            if (!m_Materials.TryGetValue(shaderName, out material))
            {
                var shader = Shader.Find(shaderName);

                // The exception is thrown before anything is cached, so a later call looks the
                // shader up again.
                if (shader == null)
                    throw new ArgumentException(string.Format("Shader not found ({0})", shaderName));

                // The name keeps only the text after the last slash. For example, "A/B" gives
                // "PostFX - B". A name with no slash is kept whole.
                material = new Material(shader)
                {
                    name = string.Format("PostFX - {0}", shaderName.Substring(shaderName.LastIndexOf("/") + 1)),
                    hideFlags = HideFlags.DontSave
                };

                m_Materials.Add(shaderName, material);
            }

            return material;
        }

        public void Dispose()
        {
            foreach (var material in m_Materials)
                GraphicsUtils.Destroy(material.Value);

            m_Materials.Clear();
        }
    }
}
