/*
 * Checks that MaterialFactory keeps one material per shader, names it "PostFX - " followed by the
 * text after the last '/', marks it DontSave, throws ArgumentException for an unknown shader, and
 * destroys its materials on Dispose.
 */
using System;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

public class MaterialFactoryTest
{
    [Fact]
    public void OneMaterialPerShaderNamedAfterItsLastPart_MissingShaderThrows_DisposeDestroysThem()
    {
        new Shader("Hidden/Post FX/Bloom");
        new Shader("Plano");
        var factory = new MaterialFactory();
        var bloom = factory.Get("Hidden/Post FX/Bloom");
        var plano = factory.Get("Plano");

        Assert.Same(bloom, factory.Get("Hidden/Post FX/Bloom"));
        Assert.Equal("PostFX - Bloom", bloom.name);
        Assert.Equal("PostFX - Plano", plano.name);
        Assert.Equal(HideFlags.DontSave, bloom.hideFlags);
        // Only two shaders were created, so this name has none.
        Assert.Throws<ArgumentException>(() => factory.Get("Hidden/Post FX/Ninguno"));

        factory.Dispose();
        // The frame lets the destruction take effect. After that the destroyed materials compare
        // equal to null.
        PlayerLoop.RunFrame();
        Assert.True(bloom == null && plano == null);
    }
}
