using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Exercise screen. It draws operands in [limInf, limSup] and shows the expression. It fills up to
/// six answer buttons, and opcionesABCDEF tracks which button holds the correct result.
/// </summary>
public class Ejercicios : MonoBehaviour {

    

    public Text textEnunciado;
    public Text textVueltas;
    public Text textPuntos;
    public Text numeroVidas;
    public Text textNombre;

    /// <summary>
    /// Set only by ComprobarRespuesta. It is true only when the last chosen button held the correct
    /// result. Other scripts read it statically.
    /// </summary>
    public static bool RptaCorrecta;
   
    
    //Cantidad de opciones existentes para seleccionar
    public int totalOpciones;

    //Intervalo de numeros para operar
    public static int limInf;
    /// <summary>
    /// Both bounds are inclusive. The range must contain at least one nonzero value, or the loop
    /// that redraws b never ends.
    /// </summary>
    public static int limSup;

    //Booleanos que indica el tipo de operacion a realizar
    public static bool Adicion;
    /// <summary>
    /// CrearEjercicio checks these flags in a fixed order (Adicion, Adicion2, Sustraccion, ...). If
    /// several are true, only the first one counts.
    /// </summary>
    public static bool Adicion2;
    public static bool Sustraccion;
    public static bool Sustraccion2;
    public static bool Multiplicacion;
    public static bool Multiplicacion2;
    public static bool Division;

    //Array que asocia las posible rpta con las literales A,B,C,D
	private int[] opcionesABCDEF;
	

	//Array auxiliar como intermedio entre las opciones y variables a,b,c
    private int[] AuxOpciones;


    //Valores que se suman a los puntos cuando se completa un nivel
    private int puntosNuevos;
    


	//Botones para realizar operaciones
	public GameObject BotonA;
	public GameObject BotonB;
	public GameObject BotonC;
    public GameObject BotonD;
    public GameObject BotonE;
    public GameObject BotonF;

    //ARRAY PARA BLOQUEAR BOTONES AL PERDER
    private GameObject[] Botones;

	//Variables numericas 
	private int a;
	private int b;
	private int c;

    //Textos asociados a botones
    public Text textA;
    public Text textB;
    public Text textC;
    public Text textD;
    public Text textE;
    public Text textF;

    private Text[] textBotones;


    //Metodos de mi programa

    public void Start() {

        // The name is read once here. IniciarJuego reads it again when the game is resumed.
        textNombre.text = "" + FinalDelJuegoCarros.Nombre;
        //PRIMER VALOR SIEMPRE SERA LA SOLUCIÓN PARA DEPUES INTERCAMBIAR
        opcionesABCDEF = new int[] { 1, 0, 0, 0, 0, 0 };

        // Index i in textBotones, Botones and opcionesABCDEF must refer to the same button. The
        // option loops and CambiarTexturas depend on that order.
        textBotones = new Text[] { textA, textB, textC, textD, textE, textF };

        Botones = new GameObject[] { BotonA, BotonB, BotonC, BotonD, BotonE, BotonF };

        //INICIALMENTE LA RESPUESTA AL EJERCICIO ACTUAL ES FALSA
        RptaCorrecta = false;
        CrearEjercicio();
    }

   
    //Operacion para elegir los valores a realizar en el ejercicio
    private void CrearEjercicio() {
        

        // Random.Range with int arguments excludes the maximum, so limSup+1 makes limSup
        // reachable. For example, limInf=-5 and limSup=5 gives -5..5.
        a = Random.Range(limInf, limSup+1);
        b = Random.Range(limInf, limSup+1);
        // b is redrawn until it is nonzero. The division exercise divides by b, and the division
        // options divide by it too.
        while (b == 0) //PARA EVITAR DIVISION ENRE CERO
        {
            b = Random.Range(limInf, limSup+1);
        }

        c = Random.Range(limInf, limSup+1);

        string bt = "" + b;
        string ct = "" + c;

        // Nonnegative values get an explicit sign so they can be joined straight after a. For
        // example, a=-3, b=5 shows "-3+5", and b=-2 shows "-3-2".
        if (b >= 0)
        {
            bt = "+" + b;
        }
        if (c >= 0)
        {
            ct = "+" + c;
        }

        //Suma con dos numeros
        if (Adicion == true) {
            FinalDelJuegoCarros.Ctemas = "Adición de Enteros";

            // Points equal the sum of the operands' absolute values. For example, a=-3, b=5 gives
            // 8.
            puntosNuevos = Mathf.Abs(a) + Mathf.Abs(b);
            CrearOpcionesSuma();
            textEnunciado.text = "" + a+ bt;
        }

        //Suma con tres numeros
        else if (Adicion2 == true) {
            FinalDelJuegoCarros.Ctemas = "Adición de Enteros";

            puntosNuevos = Mathf.Abs(a) + Mathf.Abs(b) + Mathf.Abs(c);
            CrearOpcionesSuma2();
            textEnunciado.text = "" + a+bt+ct;
        }

        else if (Sustraccion == true) {
            FinalDelJuegoCarros.Ctemas = "Sustracción de Enteros";

            puntosNuevos = Mathf.Abs(a) + Mathf.Abs(b);
            CrearOpcionesResta();
            //ALGUNOS VALORES NEGATIVOS SE RESTA UN PAREN
            
            if (b < 0) {
                // Negative subtrahends are wrapped in parentheses to avoid a double sign. For
                // example, a=7, b=-2 shows "7-(-2)" instead of "7--2".
                bt = "(" +b+")";
            }
            else { 
                bt = "" + b; 
            }
            
            textEnunciado.text = "" + a+ "-" + bt;
        }
        else if (Sustraccion2 == true) {
            FinalDelJuegoCarros.Ctemas = "Sustracción de Enteros";

            puntosNuevos = Mathf.Abs(a) + Mathf.Abs(b) + Mathf.Abs(c);
            CrearOpcionesResta2();
            //ALGUNOS VALORES NEGATIVOS SE RESTA UN PAREN
            if (b < 0) {
                bt = "(" +b +")";
            }
            else { 
                bt = "" + b; 
            }
            if (c < 0) {
                ct = "(" +c +")";
            }
            else { 
                ct = "" + c; 
            }
            textEnunciado.text = "" + a + "-" + bt + "-" + ct;
        }
        else if (Multiplicacion == true) {
            FinalDelJuegoCarros.Ctemas = "Multiplicación de Enteros";

            puntosNuevos = Mathf.Abs(a) + Mathf.Abs(b);
            CrearOpcionesProducto();
            const string Parentesis1 = "(";
            const string Parentesis2 = ")";
            if (b>0) {bt = ""+b;}
            textEnunciado.text = "" + Parentesis1 + a + Parentesis2 + Parentesis1 + b + Parentesis2;
        }
        else if (Multiplicacion2 == true) {
            FinalDelJuegoCarros.Ctemas = "Multiplicación de Enteros";

            puntosNuevos = Mathf.Abs(a) + Mathf.Abs(b) + Mathf.Abs(c);
            CrearOpcionesProducto2();
            if (b>0){bt = ""+b;}
            if (c>0){ct = ""+c;}
            
            const string Parentesis1 = "(";
            const string Parentesis2 = ")";
            textEnunciado.text = ""+Parentesis1+a+Parentesis2+Parentesis1+b+Parentesis2+Parentesis1+c+Parentesis2;
        }
        else if (Division == true) {
            // a is replaced by a*b, so a/b is an exact integer quotient. For example, a=-3, b=4
            // becomes a=-12, shown as "(-12)/(4)" with answer -3. This must happen before
            // puntosNuevos and CrearOpcionesDivision, which both use the new a: here puntosNuevos
            // is 12+4=16.
            a = a * b;
            FinalDelJuegoCarros.Ctemas = "División de Enteros";

            puntosNuevos = Mathf.Abs(a) + Mathf.Abs(b);
            CrearOpcionesDivision();
            const string Parentesis1 = "(";
            const string Parentesis2 = ")";
            if (b>0) {bt = ""+b;

            }
            textEnunciado.text = ""+Parentesis1+a+Parentesis2+"/"+Parentesis1+b+Parentesis2;
            
        }
    }

    //Metodos de click de los botones--------------------------------
    public void SeleccionarOpcionA() {
        // opcionesABCDEF holds a 1 only at the slot of the correct result. Each button passes its
        // own slot's marker.
        ComprobarRespuesta(opcionesABCDEF[0]);
    }
    public void SeleccionarOpcionB() {
        ComprobarRespuesta(opcionesABCDEF[1]);
    }
    public void SeleccionarOpcionC() {
        ComprobarRespuesta(opcionesABCDEF[2]);
    }
    public void SeleccionarOpcionD() {
        ComprobarRespuesta(opcionesABCDEF[3]);
    }
    public void SeleccionarOpcionE() {
        ComprobarRespuesta(opcionesABCDEF[4]);
    }
    public void SeleccionarOpcionF()
    {
        ComprobarRespuesta(opcionesABCDEF[5]);
    }
    //-------------------------------------------------------------
    //Comprueba si la opcion seleccionada en el boton es correcta
    private void ComprobarRespuesta(int eleccion)
    {
        
        // Only the marker value 1 counts as correct. Every other slot holds 0.
        if(eleccion == 1)
        {
           RptaCorrecta = true;
        }
        else
        {
            RptaCorrecta = false;
        }
    }

    //Si quedan menos valores distintos que botones, completa los botones sobrantes con valores nuevos
    private void CompletarOpciones(int j)
    {
        int mayor = AuxOpciones[0];
        for (int h = 1; h < j; h++)
        {
            if (AuxOpciones[h] > mayor)
            {
                mayor = AuxOpciones[h];
            }
        }
        for (; j < totalOpciones; j++)
        {
            mayor++;
            AuxOpciones[j] = mayor;
        }
    }

    //Permite crear unas posibles opciones de respuesta para la suma
    private void CrearOpcionesSuma()
    {
        //Opciones a escoger
        AuxOpciones = new int[]
        {
            a + b, a - b , a*b, 2*a + b, 2*a -b, a + 2*b, a - 2*b, 2*a, 2*b,
            
            a + c, a - c, a*c, 2*a + c, 2*a -c, a + 2*c, a - 2*c, -2*a, 2*c,

            b + c, b - c, b*c, 2*b + c, 2*b -c, b + 2*c, b - 2*c, 2*c, 2*b, -2*b, -2*c
        };


       
        //Intercambiar primera posicon con otra al azar con el fin de desordenar
        int auxValor = AuxOpciones[0];
        for (int i = 0; i < AuxOpciones.Length; i++)
        {
            int posicion1 = Random.Range(0, AuxOpciones.Length);
            int auxiliar1 = AuxOpciones[posicion1];
            int posicion2 = Random.Range(0, AuxOpciones.Length);
            AuxOpciones[posicion1] = AuxOpciones[posicion2];
            AuxOpciones[posicion2] = auxiliar1;
        }
        //Volver a restaurar respuesta en la posicion 0, sabiendo que ya se desordeno
        AuxOpciones[0] = auxValor ;

        //Eliminar valores repetidos -------------
        int j = 0;
        for (int i = 0; i < AuxOpciones.Length; i++)
        {
            bool duplicado = false;
            for (int h = 0; h < j; h++)
            {
                if (AuxOpciones[i] == AuxOpciones[h])
                {
                    duplicado = true; break;
                }
            }
            if (!duplicado)
            {
                AuxOpciones[j] = AuxOpciones[i];
                j++;
            }
        }
        CompletarOpciones(j);
        //----------------------------------------

        //Garantizar aleatoreidad desordenando
        for (int i = 0; i < totalOpciones; i++)//Desordenar posiciones de la lista
        {
            int posicion1 = Random.Range(0, totalOpciones);
            int auxiliar1 = AuxOpciones[posicion1];
            // Each swap moves the marker in opcionesABCDEF together with the value. This keeps the
            // 1 attached to the correct result wherever it ends up.
            int auxRefere = opcionesABCDEF[posicion1];

            int posicion2 = Random.Range(0, totalOpciones);

            AuxOpciones[posicion1] = AuxOpciones[posicion2];
            // Both arrays must be swapped with the same two positions. Swapping only one would
            // separate the marker from the correct value.
            opcionesABCDEF[posicion1] = opcionesABCDEF[posicion2];

            AuxOpciones[posicion2] = auxiliar1;
            opcionesABCDEF[posicion2] = auxRefere;
        }

        //Pasamos los valores de las opciones a los text
        string[] letrasABCDEF = new string[] {"A). ", "B). " , "C). " , "D). " , "E). ", "F). "};

        for (int i = 0; i < totalOpciones; i++) {
            // For example, slot 2 with value -7 shows "C). -7".
            textBotones[i].text = ""+letrasABCDEF[i]+AuxOpciones[i];
        }
    }

    //Permite crear unas posibles opciones de respuesta para la suma con tres sumandos
    private void CrearOpcionesSuma2()
    {
        //Opciones a escoger
        AuxOpciones = new int[]
        {
            a + b + c, a - b , a*b, 2*a + b, 2*a -b, a + 2*b, a - 2*b, 2*a, 2*b,
            
            a + c, a - c, a*c, 2*a + c, 2*a -c, a + 2*c, a - 2*c, -2*a, 2*c,

            b + c, b - c, b*c, 2*b + c, 2*b -c, b + 2*c, b - 2*c, 2*c, 2*b, -2*b, -2*c,

            a+b, a-b-c, -a-b-c, a+2*b+2*c, a*b*c, a+b-2*c, 2*a+b+c 
        };


       
        //Intercambiar primera posicon con otra al azar con el fin de desordenar
        int auxValor = AuxOpciones[0];
        for (int i = 0; i < AuxOpciones.Length; i++)
        {
            int posicion1 = Random.Range(0, AuxOpciones.Length);
            int auxiliar1 = AuxOpciones[posicion1];
            int posicion2 = Random.Range(0, AuxOpciones.Length);
            AuxOpciones[posicion1] = AuxOpciones[posicion2];
            AuxOpciones[posicion2] = auxiliar1;
        }
        //Volver a restaurar respuesta en la posicion 0, sabiendo que ya se desordeno
        AuxOpciones[0] = auxValor ;

        //Eliminar valores repetidos -------------
        int j = 0;
        for (int i = 0; i < AuxOpciones.Length; i++)
        {
            bool duplicado = false;
            for (int h = 0; h < j; h++)
            {
                if (AuxOpciones[i] == AuxOpciones[h])
                {
                    duplicado = true; break;
                }
            }
            if (!duplicado)
            {
                AuxOpciones[j] = AuxOpciones[i];
                j++;
            }
        }
        CompletarOpciones(j);
        //----------------------------------------

        //Garantizar aleatoreidad desordenando
        for (int i = 0; i < totalOpciones; i++)//Desordenar posiciones de la lista
        {
            int posicion1 = Random.Range(0, totalOpciones);
            int auxiliar1 = AuxOpciones[posicion1];
            int auxRefere = opcionesABCDEF[posicion1];

            int posicion2 = Random.Range(0, totalOpciones);

            AuxOpciones[posicion1] = AuxOpciones[posicion2];
            opcionesABCDEF[posicion1] = opcionesABCDEF[posicion2];

            AuxOpciones[posicion2] = auxiliar1;
            opcionesABCDEF[posicion2] = auxRefere;
        }

        //Pasamos los valores de las opciones a los text
        string[] letrasABCDEF = new string[] {"A). ", "B). " , "C). " , "D). " , "E). ", "F). "};

        for (int i = 0; i < totalOpciones; i++) {
            textBotones[i].text = ""+letrasABCDEF[i]+AuxOpciones[i];
        }
    }


    //Crea las opciones de respuesta para la resta
    private void CrearOpcionesResta()
    {
        //Opciones a escoger
        AuxOpciones = new int[]
        {
            a - b, a + b , a*b, 2*a - b, 2*a +b, a - 2*b, a + 2*b, 2*a, 2*b,

            a -c, a + c, a*c, 2*a - c, 2*a +c, a - 2*c, a + 2*c, -2*a, 2*c,
            
            b -c, b + c, b*c, 2*b - c, 2*b +c, b - 2*c, b + 2*c, 2*c, 2*b, -2*b, -2*c
        };


       
        //Intercambiar primera posicon con otra al azar con el fin de desordenar
        int auxValor = AuxOpciones[0];
        for (int i = 0; i < AuxOpciones.Length; i++)
        {
            int posicion1 = Random.Range(0, AuxOpciones.Length);
            int auxiliar1 = AuxOpciones[posicion1];
            int posicion2 = Random.Range(0, AuxOpciones.Length);
            AuxOpciones[posicion1] = AuxOpciones[posicion2];
            AuxOpciones[posicion2] = auxiliar1;
        }
        //Volver a restaurar respuesta en la posicion 0, sabiendo que ya se desordeno
        AuxOpciones[0] = auxValor ;

        //Eliminar valores repetidos -------------
        int j = 0;
        for (int i = 0; i < AuxOpciones.Length; i++)
        {
            bool duplicado = false;
            for (int h = 0; h < j; h++)
            {
                if (AuxOpciones[i] == AuxOpciones[h])
                {
                    duplicado = true; break;
                }
            }
            if (!duplicado)
            {
                AuxOpciones[j] = AuxOpciones[i];
                j++;
            }
        }
        CompletarOpciones(j);
        //----------------------------------------

        //Garantizar aleatoreidad desordenando
        for (int i = 0; i < totalOpciones; i++)//Desordenar posiciones de la lista
        {
            int posicion1 = Random.Range(0, totalOpciones);
            int auxiliar1 = AuxOpciones[posicion1];
            int auxRefere = opcionesABCDEF[posicion1];

            int posicion2 = Random.Range(0, totalOpciones);

            AuxOpciones[posicion1] = AuxOpciones[posicion2];
            opcionesABCDEF[posicion1] = opcionesABCDEF[posicion2];

            AuxOpciones[posicion2] = auxiliar1;
            opcionesABCDEF[posicion2] = auxRefere;
        }

        //Pasamos los valores de las opciones a los text
        string[] letrasABCDEF = new string[] {"A). ", "B). " , "C). " , "D). " , "E). ", "F). "};

        for (int i = 0; i < totalOpciones; i++) {
            textBotones[i].text = ""+letrasABCDEF[i]+AuxOpciones[i];
        }
    }

    //Crea las opciones de respuesta para la resta con tres numeros
    private void CrearOpcionesResta2()
    {
        //Opciones a escoger
        AuxOpciones = new int[]
        {
            a - b - c, a + b , a*b, 2*a - b, 2*a +b, a - 2*b, a + 2*b, 2*a, 2*b,

            a -c, a + c, a*c, 2*a - c, 2*a +c, a - 2*c, a + 2*c, -2*a, 2*c,
            
            b -c, b + c, b*c, 2*b - c, 2*b +c, b - 2*c, b + 2*c, 2*c, 2*b, -2*b, -2*c,
            
            a-b, a+b+c,  -a+b+c, a-2*b-2*c, a*b*c, a-b+2*c, 2*a-b-c 
        };


       
        //Intercambiar primera posicon con otra al azar con el fin de desordenar
        int auxValor = AuxOpciones[0];
        for (int i = 0; i < AuxOpciones.Length; i++)
        {
            int posicion1 = Random.Range(0, AuxOpciones.Length);
            int auxiliar1 = AuxOpciones[posicion1];
            int posicion2 = Random.Range(0, AuxOpciones.Length);
            AuxOpciones[posicion1] = AuxOpciones[posicion2];
            AuxOpciones[posicion2] = auxiliar1;
        }
        //Volver a restaurar respuesta en la posicion 0, sabiendo que ya se desordeno
        AuxOpciones[0] = auxValor ;

        //Eliminar valores repetidos -------------
        int j = 0;
        for (int i = 0; i < AuxOpciones.Length; i++)
        {
            bool duplicado = false;
            for (int h = 0; h < j; h++)
            {
                if (AuxOpciones[i] == AuxOpciones[h])
                {
                    duplicado = true; break;
                }
            }
            if (!duplicado)
            {
                AuxOpciones[j] = AuxOpciones[i];
                j++;
            }
        }
        CompletarOpciones(j);
        //----------------------------------------

        //Garantizar aleatoreidad desordenando
        for (int i = 0; i < totalOpciones; i++)//Desordenar posiciones de la lista
        {
            int posicion1 = Random.Range(0, totalOpciones);
            int auxiliar1 = AuxOpciones[posicion1];
            int auxRefere = opcionesABCDEF[posicion1];

            int posicion2 = Random.Range(0, totalOpciones);

            AuxOpciones[posicion1] = AuxOpciones[posicion2];
            opcionesABCDEF[posicion1] = opcionesABCDEF[posicion2];

            AuxOpciones[posicion2] = auxiliar1;
            opcionesABCDEF[posicion2] = auxRefere;
        }

        //Pasamos los valores de las opciones a los text
        string[] letrasABCDEF = new string[] {"A). ", "B). " , "C). " , "D). " , "E). ", "F). "};

        for (int i = 0; i < totalOpciones; i++) {
            textBotones[i].text = ""+letrasABCDEF[i]+AuxOpciones[i];
        }
    }

    /// <summary>
    /// Same steps, with a * b first. a + b is kept as a distractor, so this option set has no a - b
    /// entry.
    /// </summary>
    private void CrearOpcionesProducto()
    {
        //Opciones a escoger
        AuxOpciones = new int[]
        {
            a * b, 2*a + b , 2*a-b, a+2*b, a-2*b, 2*a , 2*b, a+b,

            a - c, a*c, 2*a + c, 2*a -c, a + 2*c, a - 2*c, -2*a, 2*c,

            b*c, 2*b + c, 2*b -c, b + 2*c, b - 2*c, 2*c, 2*b, -2*b, -2*c
        };


       
        //Intercambiar primera posicon con otra al azar con el fin de desordenar
        int auxValor = AuxOpciones[0];
        for (int i = 0; i < AuxOpciones.Length; i++)
        {
            int posicion1 = Random.Range(0, AuxOpciones.Length);
            int auxiliar1 = AuxOpciones[posicion1];
            int posicion2 = Random.Range(0, AuxOpciones.Length);
            AuxOpciones[posicion1] = AuxOpciones[posicion2];
            AuxOpciones[posicion2] = auxiliar1;
        }
        //Volver a restaurar respuesta en la posicion 0, sabiendo que ya se desordeno
        AuxOpciones[0] = auxValor ;

        //Eliminar valores repetidos -------------
        int j = 0;
        for (int i = 0; i < AuxOpciones.Length; i++)
        {
            bool duplicado = false;
            for (int h = 0; h < j; h++)
            {
                if (AuxOpciones[i] == AuxOpciones[h])
                {
                    duplicado = true; break;
                }
            }
            if (!duplicado)
            {
                AuxOpciones[j] = AuxOpciones[i];
                j++;
            }
        }
        CompletarOpciones(j);
        //----------------------------------------

        //Garantizar aleatoreidad desordenando
        for (int i = 0; i < totalOpciones; i++)//Desordenar posiciones de la lista
        {
            int posicion1 = Random.Range(0, totalOpciones);
            int auxiliar1 = AuxOpciones[posicion1];
            int auxRefere = opcionesABCDEF[posicion1];

            int posicion2 = Random.Range(0, totalOpciones);

            AuxOpciones[posicion1] = AuxOpciones[posicion2];
            opcionesABCDEF[posicion1] = opcionesABCDEF[posicion2];

            AuxOpciones[posicion2] = auxiliar1;
            opcionesABCDEF[posicion2] = auxRefere;
        }

        //Pasamos los valores de las opciones a los text
        string[] letrasABCDEF = new string[] {"A). ", "B). " , "C). " , "D). " , "E). ", "F). "};

        for (int i = 0; i < totalOpciones; i++) {
            textBotones[i].text = ""+letrasABCDEF[i]+AuxOpciones[i];
        }
    }

    /// <summary>
    /// Same steps, with a * b * c first as the correct result.
    /// </summary>
    private void CrearOpcionesProducto2()
    {
        //Opciones a escoger
        AuxOpciones = new int[]
        {
            a * b*c, 2*a + b , 2*a-b, a+2*b, a-2*b, 2*a , 2*b, a+b,

            a - c, a*c, 2*a + c, 2*a -c, a + 2*c, a - 2*c, -2*a, 2*c,

            b*c, 2*b + c, 2*b -c, b + 2*c, b - 2*c, 2*c, 2*b, -2*b, -2*c
        };


       
        //Intercambiar primera posicon con otra al azar con el fin de desordenar
        int auxValor = AuxOpciones[0];
        for (int i = 0; i < AuxOpciones.Length; i++)
        {
            int posicion1 = Random.Range(0, AuxOpciones.Length);
            int auxiliar1 = AuxOpciones[posicion1];
            int posicion2 = Random.Range(0, AuxOpciones.Length);
            AuxOpciones[posicion1] = AuxOpciones[posicion2];
            AuxOpciones[posicion2] = auxiliar1;
        }
        //Volver a restaurar respuesta en la posicion 0, sabiendo que ya se desordeno
        AuxOpciones[0] = auxValor ;

        //Eliminar valores repetidos -------------
        int j = 0;
        for (int i = 0; i < AuxOpciones.Length; i++)
        {
            bool duplicado = false;
            for (int h = 0; h < j; h++)
            {
                if (AuxOpciones[i] == AuxOpciones[h])
                {
                    duplicado = true; break;
                }
            }
            if (!duplicado)
            {
                AuxOpciones[j] = AuxOpciones[i];
                j++;
            }
        }
        CompletarOpciones(j);
        //----------------------------------------

        //Garantizar aleatoreidad desordenando
        for (int i = 0; i < totalOpciones; i++)//Desordenar posiciones de la lista
        {
            int posicion1 = Random.Range(0, totalOpciones);
            int auxiliar1 = AuxOpciones[posicion1];
            int auxRefere = opcionesABCDEF[posicion1];

            int posicion2 = Random.Range(0, totalOpciones);

            AuxOpciones[posicion1] = AuxOpciones[posicion2];
            opcionesABCDEF[posicion1] = opcionesABCDEF[posicion2];

            AuxOpciones[posicion2] = auxiliar1;
            opcionesABCDEF[posicion2] = auxRefere;
        }

        //Pasamos los valores de las opciones a los text
        string[] letrasABCDEF = new string[] {"A). ", "B). " , "C). " , "D). " , "E). ", "F). "};

        for (int i = 0; i < totalOpciones; i++) {
            textBotones[i].text = ""+letrasABCDEF[i]+AuxOpciones[i];
        }
    }

    /// <summary>
    /// Here a is already a multiple of b, so a/b is exact. The other entries that divide by b (c/b
    /// and its variants) use C# integer division, which truncates toward zero. For example, c=-7,
    /// b=2 gives -3.
    /// </summary>
    private void CrearOpcionesDivision()
    {
        //Opciones a escoger
        AuxOpciones = new int[]
        {
            a/b, 2*b-1, a-2*b, 2*b-a, a+2*b, a+2*c, a+2, a-2, b+2*c, b-2*c, 2*b+1,
            
            a/b+b, a/b-b, a/b+c, a/b-c, a*b, a/b+a, a/b-a, c/b, c/b+b, c/b-b
            
            
        };


       
        //Intercambiar primera posicon con otra al azar con el fin de desordenar
        int auxValor = AuxOpciones[0];
        for (int i = 0; i < AuxOpciones.Length; i++)
        {
            int posicion1 = Random.Range(0, AuxOpciones.Length);
            int auxiliar1 = AuxOpciones[posicion1];
            int posicion2 = Random.Range(0, AuxOpciones.Length);
            AuxOpciones[posicion1] = AuxOpciones[posicion2];
            AuxOpciones[posicion2] = auxiliar1;
        }
        //Volver a restaurar respuesta en la posicion 0, sabiendo que ya se desordeno
        AuxOpciones[0] = auxValor;

        //Eliminar valores repetidos -------------
        int j = 0;
        for (int i = 0; i < AuxOpciones.Length; i++)
        {
            bool duplicado = false;
            for (int h = 0; h < j; h++)
            {
                if (AuxOpciones[i] == AuxOpciones[h])
                {
                    duplicado = true; break;
                }
            }
            if (!duplicado)
            {
                AuxOpciones[j] = AuxOpciones[i];
                j++;
            }
        }
        CompletarOpciones(j);
        //----------------------------------------

        //Garantizar aleatoreidad desordenando
        for (int i = 0; i < totalOpciones; i++)//Desordenar posiciones de la lista
        {
            int posicion1 = Random.Range(0, totalOpciones);
            int auxiliar1 = AuxOpciones[posicion1];
            int auxRefere = opcionesABCDEF[posicion1];

            int posicion2 = Random.Range(0, totalOpciones);

            AuxOpciones[posicion1] = AuxOpciones[posicion2];
            opcionesABCDEF[posicion1] = opcionesABCDEF[posicion2];

            AuxOpciones[posicion2] = auxiliar1;
            opcionesABCDEF[posicion2] = auxRefere;
        }

        //Pasamos los valores de las opciones a los text
        string[] letrasABCDEF = new string[] { "A). ", "B). ", "C). ", "D). ", "E). ", "F). " };

        for (int i = 0; i < totalOpciones; i++)
        {
            textBotones[i].text = "" + letrasABCDEF[i] + AuxOpciones[i];
        }
    }

    //Cambia el color del boton
    public void CambiarTexturas(int k)
    {
        // The button at index k is painted red and every other shown button white. Only the first
        // totalOpciones buttons are touched, and k must be below totalOpciones to be colored.
        for(int i = 0; i < totalOpciones; i++)
        {
            if (i != k)
            {
                //Poner sin color el boton que esta mal
                Botones[i].GetComponent<Image>().color = new Color(1, 1, 1);
            }
            else
            {
                //La opcion k es la res por eso se pone de color rojo
                Botones[k].GetComponent<Image>().color = new Color(1, 0, 0);
            }
        }
    }

    //Permite cambiar el texto de vueltas completadas -1/5
    public void CambiarNumVueltas() {
        // Shows completed laps over the total, for example "2/5".
        textVueltas.text = "" + FinalDelJuegoCarros.vueltas + "/" + FinalDelJuegoCarros.vueltasTotal;
    }

    //Permite actualizar los puntos una vez completa el nivel
    public void ActualizarPuntos() {
        // Adds the points from the current exercise. Calling this twice for the same exercise adds
        // them twice.
        FinalDelJuegoCarros.Puntos += puntosNuevos;
        textPuntos.text = "" + FinalDelJuegoCarros.Puntos + " pts.";
    }

    //Permite actualizar las vidas una vez pierde el nivel
    public void ActualizarVidas() {
        // Each call removes one life. No lower bound is enforced here.
        FinalDelJuegoCarros.vidas -=1;
        numeroVidas.text = "x" + FinalDelJuegoCarros.vidas;
    }

    //Actualiza los datos de nuevo a lo inicial al retomar el M2
    public void IniciarJuego() {
         // Rewrites every label from the shared FinalDelJuegoCarros values. Points and lives are
         // shown without the " pts." and "x" decorations used by ActualizarPuntos and
         // ActualizarVidas.
         textNombre.text = "" + FinalDelJuegoCarros.Nombre;
        textPuntos.text = "" + FinalDelJuegoCarros.Puntos;
        numeroVidas.text = "" + FinalDelJuegoCarros.vidas;
        textVueltas.text = "" + FinalDelJuegoCarros.vueltas + "/" + FinalDelJuegoCarros.vueltasTotal;
    }
}
