/*
 * Runs a five-question multiple-choice math quiz or final evaluation in one Unity scene by
 * switching among three panels: SV_Panel1 shows the intro and result messages, SV_Panel2 shows an
 * optional self-efficacy question, and SV_Panel3 is shown while a problem is on screen. Control
 * goes from Realizar_Pregunta_Autoeficacia or Responder_Pregunta_Autoeficacia to
 * EstablecerProblema, which picks a generator by the topic in FinalJuegoSoldier.Stemas or
 * FinalDelJuegoCarros.Ctemas. Each generator fills the four option texts and the parallel flag
 * array opcionesABCD, and the SeleccionarOpcion handlers pass the chosen flag to
 * ComprobarRespuesta. After the fifth problem, EstablecerProblema calls Fin_Evaluacion, which
 * compares aciertos with the goal set through Establecer_Meta and writes progress, history and
 * best scores to PlayerPrefs under keys built from Login.idest.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The counters and arrays declared below are state shared by every handler. Start seeds most of
/// them, while fallas relies on the field default of 0.
/// </summary>
public class Quiz : MonoBehaviour {
    
    /// <summary>
    /// variables utilizadas para manejar texto de la aplicacion
    /// </summary>
    public Text textTitle;
    /// <summary>
    /// Heading line that names the current stage: "Recuerda que ...", "Ántes de empezar ...",
    /// "Pregunta #n", "Resultado..." and finally "Fin de la evaluación".
    /// </summary>
    public Text textEnunciado;
    /// <summary>
    /// The same text also carries the intro notice, the self-efficacy prompt, the feedback after
    /// each answer and the final score with its judgment.
    /// </summary>
    public Text Pregunta;//problema
    public Text textA, textB, textC, textD;//alternativas

    /// <summary>
    /// Built in Start from textA..textD so the generators can write options in an index loop. Index
    /// i lines up with opcionesABCD[i] and with the SeleccionarOpcion handler for that letter.
    /// </summary>
    private Text[] textBotones;
    /// <summary>
    /// Scratch array of eleven candidate answers, rebuilt by each arithmetic generator. After
    /// deduplication its first four entries are the options shown.
    /// </summary>
    private int[] opcionesAux;

    /// <summary>
    /// arreglo que guarda la opcion correcta o incorrecta correspondiente a cada alternativa A,B,C y D respectivamente.
    /// </summary>
    private int[] opcionesABCD;
    
    /// <summary>
    /// variables para calcular la nota del estudiante, indica la cantidad de problemas acertados y fallados.
    /// </summary>
    private int aciertos, fallas;
    
    private int numPreguntas;//cantidad de preguntas a realizar en la evaluacion
    private int meta;//meta que establece el estudiante en la autoeficacia
    
    /// <summary>
    /// Only one of the three panels is active at a time. Every handler sets all three explicitly,
    /// so the order in which they are called does not leave two panels visible.
    /// </summary>
    public GameObject SV_Panel1, SV_Panel2, SV_Panel3;
    public GameObject botonFinalizar;

    /// <summary>
    /// True until the self-efficacy question has been shown once. It is flipped to false and never
    /// set back, so later calls to Realizar_Pregunta_Autoeficacia go straight to the next problem.
    /// </summary>
    private bool Unavez=true;

    /// <summary>
    /// inicializacion de las variables y pre establecimineto de ciertos valores 
    /// </summary>
	public void Start () {
        // Panel 1 carries the intro message first. The title and the notice depend on whether
        // Menu.Pista is exactly "Evaluación Final"; any other value is treated as a repeatable
        // quiz.
        SV_Panel1.SetActive(true);
        SV_Panel2.SetActive(false);
        SV_Panel3.SetActive(false);

        textEnunciado.text = "Recuerda que ... ";

        if (Menu.Pista == "Evaluación Final")
        {
            textTitle.text = "evaluacion final";
            Pregunta.text = "Puedes presentar esta prueba <color='#FF0000FF'>solo una vez</color>.";
        }
        else
        {
            textTitle.text = "quiz";
            Pregunta.text = "Puedes presentar esta prueba las veces que quieras.";
        }

        // Starts at 1 so the first EstablecerProblema shows "Pregunta #1". Values 1 through 5
        // produce a problem, and reaching 6 ends the test, which gives five questions in all.
        numPreguntas = 1;//inidica la pregunta actual en la que se encuentra
        aciertos = 0;
        // Slot 0 holds the correct answer before each shuffle. Every generator writes its right
        // option at index 0 and then shuffles this array alongside the texts.
        opcionesABCD = new int[4] { 1, 0, 0, 0 };
        // The fixed order A, B, C, D here must match the order of the SeleccionarOpcion handlers,
        // which read opcionesABCD by the same indices.
        textBotones = new Text[4];
        textBotones[0] = textA;
        textBotones[1] = textB;
        textBotones[2] = textC;
        textBotones[3] = textD;
    }

    public void Realizar_Pregunta_Autoeficacia()
    {
        // The question is shown only when Login.Autoeficacia is set and it has not been shown yet.
        // Otherwise this skips panel 2 and loads the next problem, so it also serves as the
        // "continue" step after each answer's feedback.
        if(Login.Autoeficacia && Unavez)
        {
            SV_Panel1.SetActive(false);
            SV_Panel2.SetActive(true);
            SV_Panel3.SetActive(false);

            textEnunciado.text = "Ántes de empezar ...";
            Pregunta.text = "¿Cómo crees que te irá en la evaluación?";

            // Flipping the flag here makes every later call take the else branch, even with
            // Login.Autoeficacia still on.
            Unavez = !Unavez;
        }
        else
        {
            // Panel 3 must be active before EstablecerProblema writes the option texts. On the
            // sixth call Fin_Evaluacion hides it again.
            SV_Panel1.SetActive(false);
            SV_Panel2.SetActive(false);
            SV_Panel3.SetActive(true);
            EstablecerProblema();
        }
    }

    public void Responder_Pregunta_Autoeficacia(string juicio)
    {
        // The soldier game is checked before the car game. If neither name is set, no record is
        // written, but the first problem still starts below.
        if (FinalJuegoSoldier.nombreSoldier != string.Empty)
        {
            // Appends one record per answer, so the string grows across attempts. For example,
            // topic "Adición de Enteros", Pista "Evaluación Final" and a given juicio append
            // "(Adición de Enteros-Evaluación Final-" followed by the juicio and ")".
            // PlayerPrefs.GetString returns an empty string when the key does not exist yet.
            PlayerPrefs.SetString("Autoeficacia-" + Login.idest, PlayerPrefs.GetString("Autoeficacia-" + Login.idest) + "(" + FinalJuegoSoldier.Stemas + "-" + Menu.Pista + "-" + juicio + ")");
        }
        else if (FinalDelJuegoCarros.Nombre != string.Empty)
        {
            PlayerPrefs.SetString("Autoeficacia-" + Login.idest, PlayerPrefs.GetString("Autoeficacia-" + Login.idest) + "(" + FinalDelJuegoCarros.Ctemas + "-" + Menu.Pista + "-" + juicio + ")");
        }
        
        // Answering the self-efficacy question leads straight into the first problem without
        // passing through Realizar_Pregunta_Autoeficacia again.
        SV_Panel1.SetActive(false);
        SV_Panel2.SetActive(false);
        SV_Panel3.SetActive(true);

        EstablecerProblema();
    }

    public void Establecer_Meta(int k)
    {
        // Goal number of correct answers, read only in Fin_Evaluacion. The messages there cover 1
        // to 5; any other value, including the default 0 when this is never called, leaves the
        // judgment text empty.
        meta = k;
    }

    private void EstablecerProblema()
    {
        // numPreguntas is checked before it is incremented, so the calls that see 1..5 show
        // problems and the call that sees 6 finishes the test.
        if (numPreguntas < 6)
        {
            textEnunciado.text = "Pregunta #" + numPreguntas;
            numPreguntas++;

            // This reset is needed because the previous problem's shuffle moved the 1. Without it,
            // the correct flag would no longer sit at index 0 where the new correct answer is
            // written.
            opcionesABCD = new int[4]{1,0,0,0};

            // The soldier topic is tested before any car topic, and the strings must match
            // exactly. If no branch matches, the counter still advances but the option texts keep
            // their previous contents.
            if(FinalJuegoSoldier.Stemas == "Criterios de Divisivilidad")
                ProblemaMultiplos();
            else if (FinalDelJuegoCarros.Ctemas == "Adición de Enteros")
                ProblemaAdicion();
            else if (FinalDelJuegoCarros.Ctemas == "Sustracción de Enteros")
                ProblemaSustraccion();
            else if (FinalDelJuegoCarros.Ctemas == "Multiplicación de Enteros")
                ProblemaMultiplicacion();
            else if (FinalDelJuegoCarros.Ctemas == "División de Enteros")
                ProblemaDivision();
        }
        else
        {
            // Reached after five problems have been answered.
            Fin_Evaluacion();
        }
    }



    public void SeleccionarOpcionA()
    {
        // Correctness is read from the flag at this letter's index, not from the displayed text,
        // so the texts and flags must always be shuffled together.
        ComprobarRespuesta(opcionesABCD[0]);
    }
    public void SeleccionarOpcionB()
    {
        ComprobarRespuesta(opcionesABCD[1]);
    }
    public void SeleccionarOpcionC()
    {
        ComprobarRespuesta(opcionesABCD[2]);
    }
    public void SeleccionarOpcionD()
    {
        ComprobarRespuesta(opcionesABCD[3]);
    }

    /// <summary>
    /// Receives 1 for the right option and 0 otherwise, and switches back to panel 1 to show the
    /// feedback.
    /// </summary>
    private void ComprobarRespuesta(int eleccion)
    {
        SV_Panel1.SetActive(true);
        SV_Panel2.SetActive(false);
        SV_Panel3.SetActive(false);

        if (eleccion == 1)
        {
            // aciertos is incremented before the message lookup, so the first correct answer shows
            // msn[0] and the fifth shows msn[4].
            aciertos++;
            textEnunciado.text = "Resultado...";
            if (Login.Autoeficacia)
            {
                Pregunta.text = "" + MensajeAutoeficacia_Correcto();
            }
            else
            {
                Pregunta.text = "Correcto";
            }
        }            
        else
        {
            // fallas is incremented the same way before MensajeAutoeficacia_Incorrecto reads it,
            // which keeps its index at fallas-1.
            fallas++;
            textEnunciado.text = "Resultado...";
            if (Login.Autoeficacia)
            {
                Pregunta.text = "" + MensajeAutoeficacia_Incorrecto();
            }
            else
            {
                Pregunta.text = "Incorrecto";
            }
        }
    }

    private void ProblemaMultiplos()
    {
        // Random.Range with int arguments excludes the upper bound, so this yields 0..3, choosing
        // among the divisors 2, 3, 5 and 7.
        int auxAle = Random.Range(0, 4); //Divisibilidad por 2, 3, 5 y 7
        string[] arregloEnteros = { "", "", "", "" };

        // Index 0 always receives the list of true multiples, matching the 1 in opcionesABCD[0].
        // The other three indices receive lists with none divisible by the chosen number.
        if (auxAle == 0)
        {
            Pregunta.text = "Seleccione los múltiplos de 2";
            arregloEnteros[0] = Aux_Correcta(2);
            arregloEnteros[1] = Aux_Incorrecta(2);
            arregloEnteros[2] = Aux_Incorrecta(2);
            arregloEnteros[3] = Aux_Incorrecta(2);
        }

        if (auxAle == 1)
        {
            Pregunta.text = "Seleccione los múltiplos de 3";
            arregloEnteros[0] = Aux_Correcta(3);
            arregloEnteros[1] = Aux_Incorrecta(3);
            arregloEnteros[2] = Aux_Incorrecta(3);
            arregloEnteros[3] = Aux_Incorrecta(3);
        }
        if (auxAle == 2)
        {
            Pregunta.text = "Seleccione los múltiplos de 5";
            arregloEnteros[0] = Aux_Correcta(5);
            arregloEnteros[1] = Aux_Incorrecta(5);
            arregloEnteros[2] = Aux_Incorrecta(5);
            arregloEnteros[3] = Aux_Incorrecta(5);
        }

        if (auxAle == 3)
        {
            Pregunta.text = "Seleccione los múltiplos de 7";
            arregloEnteros[0] = Aux_Correcta(7);
            arregloEnteros[1] = Aux_Incorrecta(7);
            arregloEnteros[2] = Aux_Incorrecta(7);
            arregloEnteros[3] = Aux_Incorrecta(7);
        }

        // Desordenando valores en el arreglo
        for (int i = 0; i < 4; i++) {
            // Four random pair swaps move each string together with its flag, so the 1 keeps
            // marking the list of multiples. When auxIndex equals randomIndex the pass changes
            // nothing, and the correct list may stay at A.
            int auxIndex = Random.Range(0, 4);
            string auxStr = arregloEnteros[auxIndex];
            int auxInt = opcionesABCD[auxIndex];
            int randomIndex = Random.Range(0, 4);
            arregloEnteros[auxIndex] = arregloEnteros[randomIndex];
            opcionesABCD[auxIndex] = opcionesABCD[randomIndex];
            arregloEnteros[randomIndex] = auxStr;
            opcionesABCD[randomIndex] = auxInt;
        }
        
        // The letter prefixes follow the button order, not the original generation order.
        string[] letras = {"A). ","B). ","C). ","D). "};

        for (int i = 0; i < 4; i++) {
            textBotones[i].text = "" + letras[i] + arregloEnteros[i];
        }
    }

    /// <summary>
    /// Each factor comes from a separate band (1-20, 21-40, 41-60, 61-80), so the four multiples
    /// are strictly increasing. For num 7 and factors 3, 25, 50 and 70 the result is "21, 175, 350
    /// y 490".
    /// </summary>
    public string Aux_Correcta(int num) {
        int a1 = num * Random.Range(1, 21);
        int a2 = num * Random.Range(21, 41);
        int a3 = num * Random.Range(41, 61);
        int a4 = num * Random.Range(61, 81);
        return "" + a1 + ", " + a2 + ", " + a3 + " y " + a4;
    }

    /// <summary>
    /// Adding Random.Range(1, num), which is 1..num-1, gives a nonzero remainder, so no number is a
    /// multiple of num. For num 2 the offset is always 1 and every number is odd; for num 5, factor
    /// 4 and offset 3 it gives 23.
    /// </summary>
    public string Aux_Incorrecta(int num) {
        int a1 = num * Random.Range(1, 21) + Random.Range(1, num);
        int a2 = num * Random.Range(21, 41) + Random.Range(1, num);
        int a3 = num * Random.Range(41, 61) + Random.Range(1, num);
        int a4 = num * Random.Range(61, 81) + Random.Range(1, num);
        return "" + a1 + ", " + a2 + ", " + a3 + " y " + a4;
    }

    private void ProblemaAdicion()
    {
        // The upper bound is exclusive, so this yields 0..4. The same index later selects the unit
        // from unidades, so the scenario order must match that array.
        int auxAle = Random.Range(0, 5); // 5 problematicas diferentes sobre la adicion
        int numA = 0, numB = 0;
        int Respuesta = 0;

        if (auxAle == 0)
        {
            // Submarino Altitud
            numA = Random.Range(60, 201); // cantidad de metros (positivo)
            // numB is kept below numA so the result stays negative. For example, 120 m deep and
            // rising 70 m gives -50.
            numB = Random.Range(50, numA); // metros que asciende (positivo)
            Pregunta.text = "Un submarino se encuentra a " + numA + " metros de profundidad, si asciende " + numB + " metros. Indique en qué posición se encuentra ahora.";
            Respuesta = (-1 * numA) + numB;
        }
        if (auxAle == 1)
        {
            // Temperatura
            numA = Random.Range(-20, 0);
            string str = "" + numA;
            // numA is -20..-1 and numB is 1..29, so the result can fall on either side of zero.
            // For example, -12°C rising 15 gives 3.
            numB = Random.Range(1, 30);
            if (numA > 0)
            {
                str = "+" + numA;
            }

            Pregunta.text = "A las 5:00 a.m. un termómetro marca " + str + "°C y desde esta hora hasta las 8:00 a.m ha aumentado " + numB + "°C. Indique la temperatura a las 8:00 a.m.";
            Respuesta = (numA) + numB;
        }
        if (auxAle == 2)
        {
            // Ingresos y Egresos
            numA = Random.Range(50, 250);
            // With the exclusive bound, numB runs from 10 to numA-10, so the debt is never fully
            // paid. For example, a 100 debt with 30 paid gives -70.
            numB = Random.Range(10, numA - 9);
            Pregunta.text = "Un hombre tiene una deuda de $" + numA + " pesos, si abona $" + numB + " pesos. Exprese su nuevo estado económico.";
            Respuesta = (-1 * numA) + numB;
        }
        if (auxAle == 3)
        {
            // Recorrido
            numA = Random.Range(10, 101);
            // Both distances are drawn independently, so the answer can be negative, zero or
            // positive. For example, 40 back and 25 forward gives -15.
            numB = Random.Range(10, 101);
            Pregunta.text = "Un automóvil retrocede " + numA + " metros de un punto A y luego avanza en la misma dirección " + numB + " metros. ¿A qué distancia se halla ahora de A?";
            Respuesta = (-1 * numA) + numB;
        }
        if (auxAle == 4)
        {
            // Historia
            numA = Random.Range(31, 71);
            numB = Random.Range(50, 80);
            Pregunta.text = "Un hombre nació en el año " + numA + " a.C y vivió " + numB + " años. ¿En qué año murió?";
            // A birth year BC is taken as negative. Born 40 a.C. and living 65 years gives 25.
            Respuesta = (-1 * numA) + numB;
        }
        
        //Generando las posible respuestas
        opcionesAux = new int[11] { Respuesta,
                                    numA - numB,
                                    numA * numB,
                                    2 * numA,
                                    2 * numB,
                                    2 * numA + 2 * numB,
                                    2 * numA - 2 * numB,
                                    numA + 2 * numB,
                                    numA - 2 * numB,
                                    2 * numA + numB,
                                    2 * numA - numB};

        // Desordenando los valores en el arreglo
        for (int i = 0; i < opcionesAux.Length; i++)
        {
            // Eleven random pair swaps of the candidate list. This pass only mixes which
            // distractors end up in slots 1 to 3 after deduplication.
            int randomIndex = Random.Range(0, opcionesAux.Length);
            int aux = opcionesAux[randomIndex];
            int randomIndex2 = Random.Range(0, opcionesAux.Length);
            opcionesAux[randomIndex] = opcionesAux[randomIndex2];
            opcionesAux[randomIndex2] = aux;
        }

        // Detectando respuestas iguales y unicas
        int auxCounter = 0;
        // Forces the correct answer back into slot 0 to match the 1 at opcionesABCD[0]. The value
        // the shuffle had left here is overwritten, and any other copy of Respuesta is removed by
        // the pass below.
        opcionesAux[0] = Respuesta;
        // Moves the first occurrence of each distinct value to the front, in order, with
        // auxCounter counting them. Index 0 always survives because the inner loop is empty when
        // auxCounter is 0. For example, [-50, 50, -50, 240] becomes [-50, 50, 240, ...].
        for (int i = 0; i < opcionesAux.Length; i++)
        {
            bool auxBool = false;
            for (int j = 0; j < auxCounter; j++)
            {
                if (opcionesAux[i] == opcionesAux[j])
                {
                    auxBool = true;
                    break;
                }
            }
            if (auxBool == false)
            {
                opcionesAux[auxCounter] = opcionesAux[i];
                auxCounter++;
            }
        }

        // Desordenando 4 opciones y verificando si la respuesta correcta se movio
        for (int i = 0; i < 4; i++)
        {
            // Shuffles only the first four unique values, swapping the flags in parallel so the 1
            // follows Respuesta to whichever letter it lands on.
            int auxIndex = Random.Range(0, 4); //0,1,2,3
            int auxInt = opcionesAux[auxIndex];
            int auxCorrecta = opcionesABCD[auxIndex];
            int randomIndex = Random.Range(0, 4);
            opcionesAux[auxIndex] = opcionesAux[randomIndex];
            opcionesABCD[auxIndex] = opcionesABCD[randomIndex];
            opcionesAux[randomIndex] = auxInt;
            opcionesABCD[randomIndex] = auxCorrecta;
        }

        string[] letras = { "A). ", "B). ", "C). ", "D). " };
        // Indexed by auxAle. Scenario 4 (year of death) has no unit, only a period.
        string[] unidades = { " m.", " °C.", " pesos.", " m.", " ." };

        for (int i = 0; i < 4; i++)
        {
            // The answers are printed as signed integers, so a negative number is itself the sign
            // of a depth, debt or year BC.
            textBotones[i].text = "" + letras[i] + opcionesAux[i] + unidades[auxAle];
        }
    }

    private void ProblemaSustraccion()
    {
        int auxAle = Random.Range(0, 5); // 5 problematicas diferentes sobre la sustraccion
        int numA = 0, numB = 0;
        int Respuesta = 0;

        if (auxAle == 0)
        {
            // Submarino Profundidad
            numA = Random.Range(60, 201); // cantidad de metros (positivo)
            // numB is 50..numA-1. Descending from 120 m by 70 gives -190.
            numB = Random.Range(50, numA); // metros que desciende (positivo)
            Pregunta.text = "Un submarino se encuentra a " + numA + " metros de profundidad, si desciende " + numB + " metros. Indique en qué posición se encuentra ahora";
            Respuesta = (-1 * numA) - numB;
        }
        if (auxAle == 1)
        {
            // Temperatura
            numA = Random.Range(-20, 0); // Temperatura inicial
            string str = "" + numA;
            numB = Random.Range(1, 30); // + Temperatura a las tantas.
            if (numA > 0)
            {
                str = "+" + numA;
            }

            Pregunta.text = "A las 5:00 a.m. un termómetro marca " + str + "°C y desde esta hora hasta las 8:00 a.m ha disminuido " + numB + "°C. Indique la temperatura a las 8:00 a.m.";
            // For example, -5°C dropping 8 gives -13, so the answer is always negative.
            Respuesta = (numA) - numB;
        }
        if (auxAle == 2)
        {
            // Ingresos y Egresos
            numA = Random.Range(50, 250);
            // Borrowing more deepens the debt: owing 100 and borrowing 30 gives -130.
            numB = Random.Range(10, numA - 9); // Siempre < numA
            Pregunta.text = "Un hombre tiene una deuda de $" + numA + " pesos, si pide prestado $" + numB + " pesos. Exprese su nuevo estado económico.";
            Respuesta = (-1 * numA) - numB;
        }
        if (auxAle == 3)
        {
            // Recorrido
            numA = Random.Range(10, 101);
            numB = Random.Range(10, 101);
            Pregunta.text = "Un automóvil retrocede " + numA + " metros de un punto A y luego vuelve y retrocede en la misma dirección " + numB + " metros. ¿A qué distancia se halla ahora de A?";
            // Both moves go backwards, so the result is always negative. For example, 40 and 25
            // give -65.
            Respuesta = (-1 * numA) - numB;
        }
        if (auxAle == 4)
        {
            // Historia
            numA = Random.Range(100, 130);
            numB = Random.Range(50, 70); //Siempre <numA
            Pregunta.text = "Un hombre nació en el año " + numA + " a.C y murió en el año " + numB + " a.C. ¿Cuántos años vivió?";
            // Both years are BC, with numA above numB, so the answer is positive: born 120 a.C.
            // and dying 60 a.C. gives 60. This equals the numA - numB distractor, and the
            // deduplication below drops that copy.
            Respuesta = numA - numB;
        }

        //Generando las posible respuestas
        opcionesAux = new int[11] { Respuesta,
                                    numA - numB,
                                    numA * numB,
                                    2 * numA,
                                    2 * numB,
                                    2 * numA + 2 * numB,
                                    2 * numA - 2 * numB,
                                    numA + 2 * numB,
                                    numA - 2 * numB,
                                    2 * numA + numB,
                                    2 * numA - numB};

        // Desordenando los valores en el arreglo
        for (int i = 0; i < opcionesAux.Length; i++)
        {
            int randomIndex = Random.Range(0, opcionesAux.Length);
            int aux = opcionesAux[randomIndex];
            int randomIndex2 = Random.Range(0, opcionesAux.Length);
            opcionesAux[randomIndex] = opcionesAux[randomIndex2];
            opcionesAux[randomIndex2] = aux;
        }

        // Detectando respuestas iguales y unicas
        int auxCounter = 0;
        // Same slot-0 rule and deduplication as in ProblemaAdicion, keeping Respuesta at index 0
        // with the 1 flag.
        opcionesAux[0] = Respuesta;
        for (int i = 0; i < opcionesAux.Length; i++)
        {
            bool auxBool = false;
            for (int j = 0; j < auxCounter; j++)
            {
                if (opcionesAux[i] == opcionesAux[j])
                {
                    auxBool = true;
                    break;
                }
            }
            if (auxBool == false)
            {
                opcionesAux[auxCounter] = opcionesAux[i];
                auxCounter++;
            }
        }

        // Desordenando 4 opciones y verificando si la respuesta correcta se movio
        for (int i = 0; i < 4; i++)
        {
            int auxIndex = Random.Range(0, 4); //0,1,2,3
            int auxInt = opcionesAux[auxIndex];
            int auxCorrecta = opcionesABCD[auxIndex];
            int randomIndex = Random.Range(0, 4);
            opcionesAux[auxIndex] = opcionesAux[randomIndex];
            opcionesABCD[auxIndex] = opcionesABCD[randomIndex];
            opcionesAux[randomIndex] = auxInt;
            opcionesABCD[randomIndex] = auxCorrecta;
        }
        string[] letras = { "A). ", "B). ", "C). ", "D). " };
        // Unlike the addition version, scenario 4 here measures years, so its unit is " años.".
        string[] unidades = { " m.", " °C.", " pesos.", " m." , " años."};
        for (int i = 0; i < 4; i++)
        {
            textBotones[i].text = "" + letras[i] + opcionesAux[i] + unidades[auxAle];
        }
    }

    private void ProblemaMultiplicacion()
    {
        int auxAle = Random.Range(0, 5); // 5 problematicas diferentes sobre la multiplicacion
        int numA = 0, numB = 0;
        int Respuesta = 0;

        if (auxAle == 0)
        {
            // Submarino Profundidad
            numA = Random.Range(60, 201); // cantidad de metros (positivo)
            // The multiplier is 2..10. For example, 150 m deep and 4 times deeper gives -600.
            numB = Random.Range(2, 11); // veces mas profundo
            Pregunta.text = "Un submarino se encuentra a " + numA + " metros de profundidad, si después de algunas horas se encuentra " + numB + " veces más profundo. Indique en qué posición se encuentra ahora.";
            Respuesta = (-1 * numA) * numB;
        }
        if (auxAle == 1)
        {
            // Temperatura
            numA = Random.Range(-10, 10); // Temperatura inicial
            // Redraws until the value is nonzero so the "mayor"/"menor" word is always set. The
            // range is -10..9.
            while (numA == 0)
            {
                numA = Random.Range(-10, 10); // Temperatura inicial
            }
            string str = "";
            numB = Random.Range(2, 11); // vecez mayor o menor

            if (numA > 0)
            {                
                str = "mayor";
            }
            if (numA < 0)
            {                
                str = "menor";
            }
            Pregunta.text = "A las 5:00 a.m. un termómetro marca " + numA + "°C, si la temperatura a las 8:00 a.m es " + numB + " veces " + str + ". Indique la temperatura a las 8:00 a.m.";
            // The result keeps the sign of the starting reading. For example, -3°C with multiplier
            // 5 gives -15.
            Respuesta = (numA) * numB;
        }
        if (auxAle == 2)
        {
            // Ingresos y Egresos
            numA = Random.Range(-250, 250);
            while (numA == 0)
            {
                numA = Random.Range(-250, 250); // Cantidad inicial de pesos ingreso/egreso
            }
            // The amount is shown without its sign, and the sign is carried by the word "
            // ingresos" or " egresos". For example, numA -40 and numB 3 reads "3 egresos de $40"
            // and the answer is -120.
            int auxInt = Mathf.Abs(numA);
            numB = Random.Range(2, 11);            
            string str = "";

            if (numA > 0)
            {
                str = " ingresos";
            }
            if (numA < 0)
            {
                str = " egresos";
            }            
            Pregunta.text = "En el mes de febrero las finanzas de un hombre muestran que obtuvo " + numB + str + " de $" + auxInt + " pesos cada uno. Exprese el estado financiero del hombre.";
            Respuesta = (numA) * numB;
        }
        if (auxAle == 3)
        {
            // Recorrido
            numA = Random.Range(100, 250);
            numB = Random.Range(2, 11);
            Pregunta.text = "Un automóvil se encuentra a " + numA + " metros de distancia de un punto A, si después de algunas horas se encuentra " + numB + " veces más lejos del punto A. ¿A qué distancia se encuentra ahora el automóvil del punto A?";
            // Here and in scenario 4 the answer equals the numA * numB distractor. The
            // deduplication below removes that copy, so it is never shown twice.
            Respuesta = numA * numB;
        }
        if (auxAle == 4)
        {
            // Avion
            numA = Random.Range(200, 500);
            numB = Random.Range(2, 11);
            Pregunta.text = "Un avión se encuentra a " + numA + " metros de distancia del aeropuerto X, si después de algunas horas se encuentra " + numB + " veces más lejos del aeropuerto X. ¿A qué distancia se encuentra ahora el avión del aeropuerto X?";
            Respuesta = numA * numB;
        }

        //Generando las posible respuestas
        opcionesAux = new int[11] { Respuesta,
                                    numA - numB,
                                    numA * numB,
                                    2 * numA,
                                    2 * numB,
                                    2 * numA + 2 * numB,
                                    2 * numA - 2 * numB,
                                    numA + 2 * numB,
                                    numA - 2 * numB,
                                    2 * numA + numB,
                                    2 * numA - numB};

        // Desordenando los valores en el arreglo
        for (int i = 0; i < opcionesAux.Length; i++)
        {
            int randomIndex = Random.Range(0, opcionesAux.Length);
            int aux = opcionesAux[randomIndex];
            int randomIndex2 = Random.Range(0, opcionesAux.Length);
            opcionesAux[randomIndex] = opcionesAux[randomIndex2];
            opcionesAux[randomIndex2] = aux;
        }

        // Detectando respuestas iguales y unicas
        int auxCounter = 0;
        // Same slot-0 rule and deduplication as in the other arithmetic generators.
        opcionesAux[0] = Respuesta;
        for (int i = 0; i < opcionesAux.Length; i++)
        {
            bool auxBool = false;
            for (int j = 0; j < auxCounter; j++)
            {
                if (opcionesAux[i] == opcionesAux[j])
                {
                    auxBool = true;
                    break;
                }
            }
            if (auxBool == false)
            {
                opcionesAux[auxCounter] = opcionesAux[i];
                auxCounter++;
            }
        }

        // Desordenando 4 opciones y verificando si la respuesta correcta se movio
        for (int i = 0; i < 4; i++)
        {
            int auxIndex = Random.Range(0, 4); //0,1,2,3
            int auxInt = opcionesAux[auxIndex];
            int auxCorrecta = opcionesABCD[auxIndex];
            int randomIndex = Random.Range(0, 4);
            opcionesAux[auxIndex] = opcionesAux[randomIndex];
            opcionesABCD[auxIndex] = opcionesABCD[randomIndex];
            opcionesAux[randomIndex] = auxInt;
            opcionesABCD[randomIndex] = auxCorrecta;
        }
        string[] letras = { "A). ", "B). ", "C). ", "D). " };
        // Scenarios 3 and 4 are both distances in metres.
        string[] unidades = { " m.", " °C.", " pesos.", " m.", " m." };
        for (int i = 0; i < 4; i++)
        {
            textBotones[i].text = "" + letras[i] + opcionesAux[i] + unidades[auxAle];
        }
    }

    private void ProblemaDivision()
    {
        int auxAle = Random.Range(0, 5); // 5 problematicas diferentes sobre la division
        int numA = 0, numB = 0, numC = 0;
        int Respuesta = 0;

        if (auxAle == 0)
        {
            // Submarino Profundidad
            numB = Random.Range(2, 11); //divisor
            numC = Random.Range(10, 20); //Cociente
            // numA is built as divisor times quotient so it always divides exactly. For example, 4
            // hours and 15 per hour give 60.
            numA = numB * numC; // cantidad de metros (positivo)
            Pregunta.text = "Un submarino se encuentra a " + numA + " metros de profundidad, si después de " + numB + " horas se encuentra al nivel del mar. Indique a que profundidad estaba en la primera hora.";
            // The answer is the position after one equal step toward zero: -60 + 15 = -45 in the
            // example above. All five scenarios use this same formula.
            Respuesta = (-1 * numA) + numC;
        }
        if (auxAle == 1)
        {
            // Temperatura
            numB = Random.Range(2, 11); //divisor
            numC = Random.Range(10, 20); //Cociente
            numA = numB * numC;
            // The minus sign is written into the text, while numA itself stays positive.
            Pregunta.text = "Un termómetro marca -" + numA + "°C, si la temperatura después de " + numB + " horas es 0°C.  Indique que temperatura tenía el termómetro en la primera hora.";
            Respuesta = (-1 * numA) + numC;
        }
        if (auxAle == 2)
        {
            // Ingresos y Egresos
            numB = Random.Range(2, 11); //divisor
            numC = Random.Range(10, 20); //Cociente
            numA = numB * numC;
            Pregunta.text = "Un hombre cancela una deuda por valor de $" + numA + " pesos, si cancela el total de la deuda en tan solo " + numB + " cuotas. Exprese el estado financiero del hombre después de cancelar la primera cuota.";
            Respuesta = (-1 * numA) + numC;
        }
        if (auxAle == 3)
        {
            // Recorrido
            numB = Random.Range(2, 11); //divisor
            numC = Random.Range(10, 20); //Cociente
            numA = numB * numC;
            Pregunta.text = "Un automóvil se encuentra a " + numA + " Kilometros de distancia de un punto A, si después de " + numB + " horas llega al punto A. ¿En qué posición respecto al punto A se encuentra el automóvil en la primera hora de recorrido?";
            Respuesta = (-1 * numA) + numC;
        }
        if (auxAle == 4)
        {
            // Avion
            numB = Random.Range(2, 11); //divisor
            numC = Random.Range(10, 20); //Cociente
            numA = numB * numC;
            Pregunta.text = "Un avión se encuentra a " + numA + " Kilómetros del aeropuerto, si después de " + numB + " horas ha aterrizado. Indique en que posición respecto al aeropuerto se encuentraba el avión en la primera hora.";
            Respuesta = (-1 * numA) + numC;
        }

        //Generando las posible respuestas
        opcionesAux = new int[11] { Respuesta,
                                    numA - numB,
                                    numA * numB,
                                    2 * numA,
                                    2 * numB,
                                    2 * numA + 2 * numB,
                                    2 * numA - 2 * numB,
                                    numA + 2 * numB,
                                    numA - 2 * numB,
                                    2 * numA + numB,
                                    2 * numA - numB};

        // Desordenando los valores en el arreglo
        for (int i = 0; i < opcionesAux.Length; i++)
        {
            int randomIndex = Random.Range(0, opcionesAux.Length);
            int aux = opcionesAux[randomIndex];
            int randomIndex2 = Random.Range(0, opcionesAux.Length);
            opcionesAux[randomIndex] = opcionesAux[randomIndex2];
            opcionesAux[randomIndex2] = aux;
        }

        // Detectando respuestas iguales y unicas
        int auxCounter = 0;
        opcionesAux[0] = Respuesta;
        for (int i = 0; i < opcionesAux.Length; i++)
        {
            bool auxBool = false;
            for (int j = 0; j < auxCounter; j++)
            {
                if (opcionesAux[i] == opcionesAux[j])
                {
                    auxBool = true;
                    break;
                }
            }
            if (auxBool == false)
            {
                opcionesAux[auxCounter] = opcionesAux[i];
                auxCounter++;
            }
        }

        // Desordenando 4 opciones y verificando si la respuesta correcta se movio
        for (int i = 0; i < 4; i++)
        {
            int auxIndex = Random.Range(0, 4); //0,1,2,3
            int auxInt = opcionesAux[auxIndex];
            int auxCorrecta = opcionesABCD[auxIndex];
            int randomIndex = Random.Range(0, 4);
            opcionesAux[auxIndex] = opcionesAux[randomIndex];
            opcionesABCD[auxIndex] = opcionesABCD[randomIndex];
            opcionesAux[randomIndex] = auxInt;
            opcionesABCD[randomIndex] = auxCorrecta;
        }
        string[] letras = { "A). ", "B). ", "C). ", "D). " };
        // Scenarios 3 and 4 use kilometres, matching the question texts.
        string[] unidades = { " m.", " °C.", " pesos.", " Km.", " Km." };
        for (int i = 0; i < 4; i++)
        {
            textBotones[i].text = "" + letras[i] + opcionesAux[i] + unidades[auxAle];
        }
    }

    private string MensajeAutoeficacia_Incorrecto()
    {
        string[] msn = {"<color='#FF0000FF'>INCORRECTO.</color> Pero persiste, seguro lo lograrás.",
                            "<color='#FF0000FF'>INCORRECTO.</color> Concentrate un poco más y lo conseguirás.",
                            "<color='#FF0000FF'>INCORRECTO.</color> No te rindas, estoy seguro que lo harás mejor.",
                            "<color='#FF0000FF'>INCORRECTO.</color> Dedícale un poco más de tiempo al estudio de este tema e intentalo de nuevo.",
                            "<color='#FF0000FF'>INCORRECTO.</color> No te desanimes, la paciencia y la perseverancia hacen una combinación invencible para llegar al éxito."};
        // fallas has already been incremented and reaches at most 5 within five questions, so
        // fallas-1 stays in 0..4.
        return msn[this.fallas-1];
    }

    private string MensajeAutoeficacia_Correcto()
    {
        string[] msn = {"<color='#00FF00FF'>CORRECTO.</color> Se nota que has estudiado.",
                            "<color='#00FF00FF'>CORRECTO.</color> Eres muy bueno para esto, sigue así.",
                            "<color='#00FF00FF'>CORRECTO.</color> ¡WOW QUE BIEN! eres el(la) mejor para esto.",
                            "<color='#00FF00FF'>CORRECTO.</color> ¡GENIAL! tienes madera para la matemática.",
                            "<color='#00FF00FF'>CORRECTO.</color> ¡FELICITACIONES! El éxito llega para aquellos que están dispuestos a trabajar un poco más que el resto."};
        // Same indexing as above with aciertos: the nth correct answer shows the nth message.
        return msn[this.aciertos - 1];
    }

    private void Fin_Evaluacion()
    {
    	// PlayerPrefs.GetInt returns 0 for a missing key. The stored level only moves forward:
    	// with Progreso.Nivel 2, a stored value of 2 becomes 3, while a stored 4 is left
    	// unchanged. This runs after both quizzes and final evaluations, whatever the score.
    	if(PlayerPrefs.GetInt("Avance"+Login.idest)<=Progreso.Nivel)
        {
        	PlayerPrefs.SetInt("Avance"+Login.idest,Progreso.Nivel+1);
        }            


        textEnunciado.text = "Fin de la evaluación";

        // Stays empty when meta is outside 1..5, so only the score line is shown.
        string juicio = string.Empty;

        // The rows are indexed by the goal and then by hits. For example, meta 3 with 2 hits gives
        // "Casi logras tu meta..." and meta 3 with 4 hits gives "Eres un maestro...".
        if (meta == 1)
        {
            if (aciertos==0)
                juicio = "No lograste tu meta, pero no te desanimes con un poco más de estudio lo lograrás.";
            else if (aciertos==1)
                juicio = "Lo hiciste. ¿Cómo te sientes para una meta más alta?";
            else if (aciertos == 2)
                juicio = "Muy Bien, recuerda que siempre hay espacio para mejorar.";
            else if (aciertos == 3)
                juicio = "Alcanzaste tu meta. Tú puedes con esto y más.";
            else if (aciertos == 4)
                juicio = "Eres un maestro en este tema, subamos el nivel.";
            else if (aciertos == 5)
                juicio = "Meta superada. Eres estupendo(a), estoy seguro que puedes con una meta más alta.";
        }
        else if (meta == 2)
        {
            if (aciertos == 0)
                juicio = "No alcanzaste tu meta, pero faltó poco. Ánimo tu puedes.";
            else if (aciertos == 1)
                juicio = "Faltó poco para alcanzar tu meta. Inténtalo de nuevo de seguro, lo lograrás.";
            else if (aciertos == 2)
                juicio = "Lo hiciste. ¿Cómo te sientes para una meta más alta?";
            else if (aciertos == 3)
                juicio = "Alcanzaste tu meta. Tú puedes con esto y más.";
            else if (aciertos == 4)
                juicio = "Eres un maestro en este tema, subamos el nivel.";
            else if (aciertos == 5)
                juicio = "Meta superada. Eres estupendo(a), estoy seguro que puedes con una meta más alta.";
        }
        else if (meta == 3)
        {
            if (aciertos == 0)
                juicio = "Meta no superada. Repasa otro poco, tu eres muy pilo(a).";
            else if (aciertos == 1)
                juicio = "Algo falló y no alcanzaste tu meta. Pero no te desanimes esfuérzate un poco más y verás como mejoras.";
            else if (aciertos == 2)
                juicio = "Casi logras tu meta, repasa nuevamente, Si trabajas duro los resultados llegarán.";
            else if (aciertos == 3)
                juicio = "Alcanzaste tu meta. Tú puedes con esto y más.";
            else if (aciertos == 4)
                juicio = "Eres un maestro en este tema, subamos el nivel.";
            else if (aciertos == 5)
                juicio = "Meta superada. Eres estupendo(a), estoy seguro que puedes con una meta más alta.";
        }
        else if (meta == 4)
        {
            if (aciertos == 0)
                juicio = "No lograste tu meta, pero ¡LO LOGRARÁS!. La forma más segura de tener éxito es intentarlo una vez más.";
            else if (aciertos == 1)
                juicio = "No lograste tu meta. ¡ÁNIMO! confía en ti mismo, mantén la tranquilidad y alcanzarás tu meta.";
            else if (aciertos == 2)
                juicio = "No alcanzaste tu meta. ¡TU PUEDES!. Siempre parece imposible hasta que se hace.";
            else if (aciertos == 3)
                juicio = "No alcanzaste tu meta. Inténtalo de nuevo! La perseverancia puede transformar el fracaso en un logro extraordinario.";
            else if (aciertos == 4)
                juicio = "Eres un maestro en este tema, subamos el nivel.";
            else if (aciertos == 5)
                juicio = "Meta superada. Eres estupendo(a), estoy seguro que puedes con una meta más alta.";
        }
        else if (meta == 5)
        {
            // With goal 5, only a perfect score counts as success, so 4 hits still receive a "not
            // reached" message.
            if (aciertos == 0)
                juicio = "No lograste tu meta, pero ¡LO LOGRARÁS!. La forma más segura de tener éxito es intentarlo una vez más.";
            else if (aciertos == 1)
                juicio = "No lograste tu meta. ¡ÁNIMO! confía en ti mismo, mantén la tranquilidad y alcanzarás tu meta.";
            else if (aciertos == 2)
                juicio = "No alcanzaste tu meta. ¡TU PUEDES!. Siempre parece imposible hasta que se hace.";
            else if (aciertos == 3)
                juicio = "No alcanzaste tu meta. Inténtalo de nuevo! La perseverancia puede transformar el fracaso en un logro extraordinario.";
            else if (aciertos == 4)
                juicio = "No alcanzaste tu meta. Inténtalo de nuevo! La perseverancia puede transformar el fracaso en un logro extraordinario.";
            else if (aciertos == 5)
                juicio = "Felicitaciones, meta superada. ¡Arrasaste! Eres excelente.";
        }

        // The colour follows the same comparison as success: meta 2 with 2 hits is green, and with
        // 1 hit it is red.
        if (aciertos >= meta)
            Pregunta.text = "Aciertos:" + aciertos + "\n <color='#00FF00FF'>" + juicio + "</color>";
        else
            Pregunta.text = "Aciertos:" + aciertos + "\n <color='#FF0000FF'>" + juicio + "</color>";



        // Hiding every panel leaves only the summary text and the finish button visible.
        SV_Panel1.SetActive(false);
        SV_Panel2.SetActive(false);
        SV_Panel3.SetActive(false);

        botonFinalizar.SetActive(true);

        // A final evaluation is stored under "Evaluacion" keys and also flagged as taken. Any
        // other Pista uses "Quiz" keys and sets no flag.
        if (Menu.Pista == "Evaluación Final")
        {
            if (FinalJuegoSoldier.nombreSoldier != string.Empty)
            {
                // Appends a history record such as "(topic-Evaluación Final-Nota: 4)" to the
                // student's running string.
                PlayerPrefs.SetString("Evaluacion-" + Login.idest, PlayerPrefs.GetString("Evaluacion-" + Login.idest) + "(" + FinalJuegoSoldier.Stemas + "-" + Menu.Pista + "-Nota: " + aciertos + ")");

                // Keeps the best score per topic, student and Pista. Since a missing key reads as
                // 0, a score of 0 is never written.
                if (PlayerPrefs.GetInt("Evaluacion-" + FinalJuegoSoldier.Stemas + "-" + Login.idest + "-" + Menu.Pista) < aciertos)
                {
                    PlayerPrefs.SetInt("Evaluacion-" + FinalJuegoSoldier.Stemas + "-" + Login.idest + "-" + Menu.Pista, aciertos);
                }
                // Marks this topic's final evaluation as taken, with value 1, whatever the score.
                PlayerPrefs.SetInt("EvaFinal:" + FinalJuegoSoldier.Stemas + Login.idest, 1);
            }
            else if (FinalDelJuegoCarros.Nombre != string.Empty)
            {
                PlayerPrefs.SetString("Evaluacion-" + Login.idest, PlayerPrefs.GetString("Evaluacion-" + Login.idest) + "(" + FinalDelJuegoCarros.Ctemas + "-" + Menu.Pista + "-Nota: " + aciertos + ")");

                if (PlayerPrefs.GetInt("Evaluacion-" + FinalDelJuegoCarros.Ctemas + "-" + Login.idest + "-" + Menu.Pista) < aciertos)
                {
                    PlayerPrefs.SetInt("Evaluacion-" + FinalDelJuegoCarros.Ctemas + "-" + Login.idest + "-" + Menu.Pista, aciertos);
                }
                PlayerPrefs.SetInt("EvaFinal:" + FinalDelJuegoCarros.Ctemas + Login.idest, 1);
            }
        }
        else
        {
            // The quiz branch keeps history and best score the same way but sets no taken flag.
            if (FinalJuegoSoldier.nombreSoldier != string.Empty)
            {
                PlayerPrefs.SetString("Quiz-" + Login.idest, PlayerPrefs.GetString("Quiz-" + Login.idest) + "(" + FinalJuegoSoldier.Stemas + "-" + Menu.Pista + "-Nota: " + aciertos + ")");

                if (PlayerPrefs.GetInt("Quiz-" + FinalJuegoSoldier.Stemas + "-" + Login.idest + "-" + Menu.Pista) < aciertos)
                {
                    PlayerPrefs.SetInt("Quiz-" + FinalJuegoSoldier.Stemas + "-" + Login.idest + "-" + Menu.Pista, aciertos);
                }
            }
            else if (FinalDelJuegoCarros.Nombre != string.Empty)
            {
                PlayerPrefs.SetString("Quiz-" + Login.idest, PlayerPrefs.GetString("Quiz-" + Login.idest) + "(" + FinalDelJuegoCarros.Ctemas + "-" + Menu.Pista + "-Nota: " + aciertos + ")");

                if (PlayerPrefs.GetInt("Quiz-" + FinalDelJuegoCarros.Ctemas + "-" + Login.idest + "-" + Menu.Pista) < aciertos)
                {
                    PlayerPrefs.SetInt("Quiz-" + FinalDelJuegoCarros.Ctemas + "-" + Login.idest + "-" + Menu.Pista, aciertos);
                }
            }
        }
    }

    public void IrMenu()
    {
        // Leaves this scene by loading the scene named "Menu". Everything in this component is
        // discarded with it.
        SceneManager.LoadScene("Menu");
    }
}
