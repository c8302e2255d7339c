// Drives the game through player/'s own code, as typed commands would.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

class Juego
{
    readonly StringWriter salida = new StringWriter();
    readonly Player player;

    public Juego(string escena)
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", null);
        player = new Player(escena, salida);
    }

    /// <summary>Runs the commands and gives what the player printed; a script's error fails the test.</summary>
    public string Do(params string[] comandos)
    {
        int desde = salida.GetStringBuilder().Length;
        foreach (var c in comandos) player.Do(c);
        string dicho = salida.ToString().Substring(desde);
        Assert.DoesNotContain("error in", dicho);
        return dicho;
    }

    public static string Escena => SceneManager.current;
    public bool Sigue => player.Running;
    public GameObject Obj(string nombre) => player.Find(nombre) ?? throw new Exception("no object " + nombre);
    public bool Hay(string nombre) => player.Find(nombre) != null;
    public bool Visible(string nombre) => Obj(nombre).activeInHierarchy;
    public string Texto(string nombre) => Obj(nombre).GetComponent<Text>()?.text ?? Obj(nombre).GetComponent<TextMesh>().text;

    /// <summary>Registers a student from Login and logs in: the game is then at Menu.</summary>
    public static Juego Estudiante(string nombre, string grado, string escena = "Login")
    {
        var juego = new Juego(escena);
        juego.Registrar(nombre, nombre.ToLower(), "clave", "clave", grado);
        juego.Do("wait 4", $"type textUsuarioEst {nombre.ToLower()}", "type textContraEst clave", "click Login.IngresarEstudiante");
        Assert.Equal("Menu", Escena);
        return juego;
    }

    public string Registrar(string nombre, string usuario, string contra, string contra2, string grado)
    {
        if (Escena != "Registrar") Do("click Login.Registrar");
        return Do($"type textnombre {nombre}", $"type textusuario {usuario}", $"type textcontra {contra}",
            $"type textcontra2 {contra2}", grado == null ? "" : $"type grado {grado}", "click Registrarse.RealizarRegistro");
    }

    public static int[] Numeros(string texto) =>
        Regex.Matches(Regex.Replace(texto, @"\d+:\d+", ""), @"-?\d+").Select(m => int.Parse(m.Value)).ToArray();

    // The one option whose value answers the problem.
    public static int Unica(string[] opciones, int respuesta)
    {
        var buenas = Enumerable.Range(0, 4).Where(i => Numeros(opciones[i])[0] == respuesta).ToArray();
        Assert.Single(buenas);
        return buenas[0];
    }

    // The answer of a word problem of topic 2 (addition) to 5 (division), from its numbers.
    public static System.Func<string, string[], int> Aritmetica(int tema) => (pregunta, opciones) =>
    {
        var n = Numeros(pregunta);
        int a = System.Math.Abs(n[0]), b = n[1];
        return Unica(opciones, tema switch
        {
            2 => -a + b,
            3 => pregunta.Contains("murió") ? a - b : -a - b,
            4 => pregunta.Contains("egresos") ? -n[0] * b : pregunta.Contains("submarino") ? -a * b : n[0] * b,
            _ => -a + a / b,
        });
    };
}
