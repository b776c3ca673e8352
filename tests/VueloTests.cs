/*
 * Tests ship control. Keys and on-screen buttons set the shared Nave.Speed, and a held mouse or
 * two touches turn the ship. Phone tilt rotates it, and a toggle turns phone mode off. CineMateca
 * drives speed by keys, and a collision reverses speed. Each test builds its scene and checks the
 * state after a set number of Host frames.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class VueloTests : Escena
{
    [Fact]
    public void KeysChangeSpeedTheShipMovesAndTheHeldMouseTurnsIt()
    {
        GameObject nave = Jugador();
        Text texto = Objeto("Vz").AddComponent<Text>();
        texto.gameObject.AddComponent<CanvasOrientacion>().Vz = true;
        Host.Frame();

        Host.Hold(KeyCode.W);
        // Three frames of W give 150; one frame of S brings it to 100, and one of Space to 95. The
        // Vz label shows the ship's current z.
        Host.Frames(3);
        Assert.Equal(150f, Nave.Speed);
        Host.Release(KeyCode.W);
        Host.Hold(KeyCode.S);
        Host.Frame();
        Assert.Equal(100f, Nave.Speed);
        Host.Release(KeyCode.S);
        Host.Hold(KeyCode.Space);
        Host.Frame();
        Assert.Equal(95f, Nave.Speed);
        Host.Release(KeyCode.Space);
        Assert.True(nave.transform.position.z > 0);
        Assert.Equal("Vz: " + nave.transform.position.z, texto.text);

        // The right edge, at mid height, turns the ship 2 degrees a frame about Y.
        Input.mousePosition = new Vector3(1920, 540, 0);
        Host.Hold(KeyCode.Mouse0);
        Host.Frame();
        // The turn happens only while Mouse0 is held: after release the yaw stays at 2 degrees.
        Assert.Equal(2f, nave.transform.rotation.eulerAngles.y, 3);
        Host.Release(KeyCode.Mouse0);
        Host.Frame();
        Assert.Equal(2f, nave.transform.rotation.eulerAngles.y, 3);
    }

    [Fact]
    public void TiltButtonsToggleAndTwoFingersFlyThePhone()
    {
        GameObject nave = Jugador();
        Nave.ParaCelular = true;
        Input.acceleration = new Vector3(0.5f, 0, 0.25f);
        // Tilt (0.5, 0, 0.25) gives x 359 and z 358 after one frame, that is -1 and -2 degrees.
        Host.Frame();
        Vector3 giro = nave.transform.rotation.eulerAngles;
        Assert.Equal(359f, giro.x, 2);
        Assert.Equal(358f, giro.z, 2);

        CanvasAcelerar botones = Objeto("Botones").AddComponent<CanvasAcelerar>();
        botones.Arrancar(100);
        botones.Retroceder(30);
        botones.Frenar();
        // Arrancar(100), Retroceder(30) and Frenar called directly leave Nave.Speed at 56 without
        // a frame in between.
        Assert.Equal(56f, Nave.Speed, 3);

        Objeto("Auxiliar").AddComponent<Toggle>().gameObject.AddComponent<ControlAuxiliar>();
        // Adding ControlAuxiliar to a toggle turns phone mode off within one frame.
        Host.Frame();
        Assert.False(Nave.ParaCelular);

        Input.touchSupported = true;
        Input.mousePosition = new Vector3(1920, 540, 0);
        Input.touches = new Touch[1];
        Quaternion antes = nave.transform.rotation;
        Host.Frame();
        // With touch supported, one touch leaves the rotation unchanged; only two touches turn the
        // ship.
        Assert.Equal(antes, nave.transform.rotation);
        Input.touches = new Touch[2];
        Host.Frame();
        Assert.NotEqual(antes, nave.transform.rotation);
    }

    [Fact]
    public void CinematicFlightDrivesSpeedAndHidesTheCursor()
    {
        Cursor.visible = true;
        CineMateca cine = Objeto("Cine").AddComponent<CineMateca>();
        Host.Hold(KeyCode.W);
        Host.Frames(2);
        Host.Release(KeyCode.W);
        // Two frames of W give AC 100; one frame of S gives 95, which Nave.Speed matches. The
        // cursor is hidden.
        Assert.Equal(100f, cine.AC);
        Host.Hold(KeyCode.S);
        Host.Frame();
        Assert.Equal(95f, cine.AC);
        Assert.Equal(95f, Nave.Speed);
        Assert.False(Cursor.visible);
    }

    [Fact]
    public void RunningIntoARockReversesSpeedAndKeepsATenth()
    {
        GameObject nave = Jugador();
        nave.AddComponent<EnColision>();
        // A solid sphere of radius 1 at z 2, directly ahead of the ship.
        Esfera(Objeto("Roca", new Vector3(0, 0, 2)), 1);
        Host.Hold(KeyCode.W);
        Host.Frames(5);
        Host.Release(KeyCode.W);
        for (int i = 0; i < 20 && Nave.Speed > 0; i++) { Host.Frame(); }
        // Three frames of W gave 150 in the first test, which suggests 250 after five. Reversed
        // and cut to a tenth, that gives -25.
        Assert.Equal(-25f, Nave.Speed, 3);
    }
}
