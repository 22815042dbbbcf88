// One test a job, through the level that the example plays. The engine stand-in is static: the tests of this one
// class run one at a time, each on a new scene.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class JobTests
{
    public JobTests()
    {
        // In the engine a destroyed manager reads as null in the next scene; the stand-in has no such compare.
        typeof(MusicManager).GetField("manager", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Level.Load();
    }

    static GameObject Obj(string name) => SceneManager.liveObjects.FirstOrDefault(o => o.name == name);
    static Transform Player => Obj("Jugador").transform;
    static Movimiento Movimiento => Obj("Jugador").GetComponent<Movimiento>();
    static Vector3 CameraOffset => Obj("Camara").transform.position - Player.position;

    static void Play(int frames, params KeyCode[] keys)
    {
        for (int i = 0; i < frames; i++) SceneManager.RunFrame(1f / 60, keys);
    }

    [Fact]
    public void SpaceStartsTheRun()
    {
        Play(1, KeyCode.Space);
        Assert.True(Movimiento.inicioJuego);
        Assert.Equal(Quaternion.Euler(-90, 0, 90), Movimiento.personaje2.rotation);
        Assert.Equal(2, Obj("Camara").GetComponent<Camara>().camara);
        Assert.Equal(-16, CameraOffset.z, 0.01);
    }
}
