// The teacher's report posts a student's record to the form service.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class FormularioTest
{
    [Fact]
    public async Task Send_PostsTheSelectedStudentsRecordAsFormFields()
    {
        // Listening on port 0 gets a free port from the system. Stopping the listener frees that
        // port for the HttpListener, which serves as the form service.
        var libre = new TcpListener(IPAddress.Loopback, 0);
        libre.Start();
        int puerto = ((IPEndPoint)libre.LocalEndpoint).Port;
        libre.Stop();
        var servicio = new HttpListener();
        servicio.Prefixes.Add($"http://127.0.0.1:{puerto}/");
        servicio.Start();
        // The game posts to the address in FORMULARIOS_URL. The finally block clears it so that
        // later tests do not post here.
        Environment.SetEnvironmentVariable("FORMULARIOS_URL", $"http://127.0.0.1:{puerto}/");
        try
        {
            var j = new Juego("Registrar");
            // The first registered student takes code 1001, and "wait 4" lets Login load.
            j.Registrar("Ana Ruiz", "ana", "c1", "c1", "701");
            j.Do("wait 4");
            PlayerPrefs.SetString("Temas-1001", "(Adición de Enteros - Reto 1 - Fácil - 300)");
            j.Do("type textNombreDoc Tesis", "type textContraDoc PASSWORD_PLACEHOLDER", "click Login.IngresarDocente",
                "click botonVer(Clone).Detalle_De_Estudiante");
            // The request is served on another thread, started before the click. The posting frame
            // waits on WWW until the answer arrives or 10 s pass, so nothing would answer the POST
            // during the click otherwise.
            var llegada = Task.Run(() =>
            {
                var pedido = servicio.GetContext();
                string cuerpo = new StreamReader(pedido.Request.InputStream).ReadToEnd();
                // Closing the response completes the POST, which ends the frame that waits on it.
                pedido.Response.Close();
                return cuerpo;
            });
            j.Do("click Canvas.Send");
            // The 10 s delay fails the test if no request arrives, instead of letting it hang.
            Assert.Same(llegada, await Task.WhenAny(llegada, Task.Delay(10000)));
            // The body is form-urlencoded as name=value pairs joined by '&', so it is split on
            // both characters and each part is decoded.
            var campos = (await llegada).Split('&').Select(c => c.Split('='))
                .ToDictionary(c => WebUtility.UrlDecode(c[0]), c => WebUtility.UrlDecode(c[1]));
            Assert.Equal(7, campos.Count);
            Assert.Equal("Ana Ruiz", campos["entry.1532994144"]);
            Assert.Equal("(Adición de Enteros - Reto 1 - Fácil - 300)", campos["entry.1079442809"]);
        }
        finally
        {
            servicio.Stop();
            Environment.SetEnvironmentVariable("FORMULARIOS_URL", null);
        }
    }
}
