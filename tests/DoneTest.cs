// The Done_ scripts: ship, bolts, rock and the enemy's weapon.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Every check below reads the one scene loaded by the constructor, so the timings add up. Input is
/// held for 0.2 s, then 2 s, then Fire1 for 1 s, which puts Time.time near 3.2 s at the enemy
/// check.
/// </summary>
public class DoneTest
{
    [Fact]
    public void Nave_MovesInsideItsBoundsAndBanks_FiresOncePerFireRate_RockTumbles_EnemyFires()
    {
        var j = new Juego("Done");
        var nave = j.Obj("Nave").transform;
        // Copies made at run time carry the "(Clone)" suffix, so this counts the fired shots among
        // the scene's objects.
        int Cuantos(string nombre) => PlayerLoop.SceneObjects.Count(o => o.name == nombre + "(Clone)");

        j.Do("hold Horizontal 1", "hold Vertical -1", "wait 0.2");
        Assert.InRange(nave.position.x, 2.2f, 2.4f);
        Assert.InRange(nave.position.z, -2.4f, -2.1f);
        // A roll of 320 degrees is -40: holding the horizontal axis at 1 banks the ship.
        Assert.Equal(320f, nave.rotation.eulerAngles.z, 1);
        j.Do("wait 2");
        // Two more seconds of holding only reach about 6.1 and -4.1, so the asserts expect the
        // ship to be held inside its bounds.
        Assert.InRange(nave.position.x, 6f, 6.2f);
        Assert.InRange(nave.position.z, -4.2f, -4f);
        j.Do("release Horizontal", "release Vertical", "hold Fire1", "wait 1");
        // Four or five bolts in one second allows a fire interval of roughly 0.2 to 0.25 s.
        Assert.InRange(Cuantos("Disparo"), 4, 5);
        Assert.True(j.Obj("Nave").GetComponent<AudioSource>().isPlaying);
        var disparo = PlayerLoop.SceneObjects.First(o => o.name == "Disparo(Clone)");
        Assert.Equal(new Vector3(0, 0, 20), disparo.GetComponent<Rigidbody>().velocity);

        var roca = j.Obj("Asteroide").GetComponent<Rigidbody>();
        Assert.Equal(new Vector3(0, 0, -5), roca.velocity);
        Assert.InRange(roca.angularVelocity.magnitude, 0.0001f, 5f);

        // The asserted count fits a first enemy shot at 0.5 s and one every 1.5 s after it. For
        // example, at Time.time 3.2 the count is 1 + (int)(2.7 / 1.5) = 2.
        Assert.Equal(1 + (int)((Time.time - 0.5f) / 1.5f), Cuantos("DisparoEnemigo"));
        Assert.True(j.Obj("Enemigo").GetComponent<AudioSource>().isPlaying);
        var enemigo = PlayerLoop.SceneObjects.First(o => o.name == "DisparoEnemigo(Clone)");
        Assert.Equal(-20f, enemigo.GetComponent<Rigidbody>().velocity.z, 3);
    }
}
