// One test for each thing the scripts do, through the level that the example plays. The engine stand-in is static:
// the tests of this one class run one at a time, each on a new scene.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests
{
    public LevelTests()
    {
        // In the engine a destroyed manager reads as null in the next scene; the stand-in has no such compare.
        typeof(MusicManager).GetField("manager", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        // Level.Load empties the scene, so each test starts at t = 0 with no key held.
        Level.Load();
    }

    /// <summary>
    /// Only live objects are searched, so switched-off templates and objects destroyed in an
    /// earlier frame give null.
    /// </summary>
    static GameObject Obj(string name) => SceneManager.liveObjects.FirstOrDefault(o => o.name == name);
    static Transform Player => Obj("Jugador").transform;
    static Movimiento Movimiento => Obj("Jugador").GetComponent<Movimiento>();
    static Vector3 CameraOffset => Obj("Camara").transform.position - Player.position;

    static void Play(int frames, params KeyCode[] keys)
    {
        // Each frame lasts 1/60 s, so 60 frames make one second of game time.
        for (int i = 0; i < frames; i++) SceneManager.RunFrame(1f / 60, keys);
    }

    [Fact]
    public void SpaceStartsTheRun()
    {
        Play(1, KeyCode.Space);
        Assert.True(Movimiento.inicioJuego);
        Assert.Equal(Quaternion.Euler(-90, 0, 90), Movimiento.personaje2.rotation);
        Assert.Equal(2, Obj("Camara").GetComponent<Camara>().camara);
        // The camera starts 6 units behind the player (z -6); after Space it is expected 16
        // behind.
        Assert.Equal(-16, CameraOffset.z, 0.01);
    }

    [Fact]
    public void DHeldRunsRightOnTheFloor()
    {
        Play(1, KeyCode.Space);
        Play(60, KeyCode.D);
        // Sixty frames make one second, so x should equal velocidad taken as units per second.
        Assert.Equal(Movimiento.velocidad, Player.position.x, 0.01);
        Assert.Equal(0, Player.position.y, 0.01);
        Play(300);
        // A is then held for 2.5 s. The floor ends at x = -10, and y must stay above -2.
        Play(150, KeyCode.A);
        Assert.True(Player.position.y > -2);
    }

    [Fact]
    public void WJumpsOnTheFloorOnly()
    {
        Play(1, KeyCode.Space);
        Play(10, KeyCode.W);
        Assert.True(Player.position.y > 0.5f);
        Play(20);
        float falling = Player.position.y;
        Play(1, KeyCode.W);
        // A second W in mid-air must not lift the player.
        Assert.True(Player.position.y < falling);
    }

    [Fact]
    public void AFlipsFacingAndSDashesWithACooldown()
    {
        Play(1, KeyCode.Space);
        Play(1, KeyCode.A);
        Assert.Equal(Quaternion.Euler(-90, 0, -90), Movimiento.personaje2.rotation);
        // Level sets dashSpeed to 30, and turning left flips its sign.
        Assert.Equal(-30, Movimiento.dashSpeed);
        float x = Player.position.x;
        Play(10, KeyCode.S);
        // Ten frames last 1/6 s, and 30 units/s for 1/6 s gives the expected 5 units.
        Assert.Equal(x - 5, Player.position.x, 0.01);
        Assert.Single(SceneManager.liveObjects, o => o.name == "ParticulasDash");
        Play(1);
        Play(10, KeyCode.S);
        // Pressed again within the cooldown, S must leave x where it was.
        Assert.Equal(x - 5, Player.position.x, 0.01);
        Play(60);
        Play(10, KeyCode.S);
        Assert.Equal(x - 10, Player.position.x, 0.01);
        Assert.Equal(2, SceneManager.liveObjects.Count(o => o.name == "ParticulasDash"));
        Play(60);
        // Ten frames of 1/30 s last 1/3 s, twice as long, yet the dash is still expected to cover
        // 5 units.
        for (int i = 0; i < 10; i++) SceneManager.RunFrame(1f / 30, KeyCode.S);
        Assert.Equal(x - 15, Player.position.x, 0.01);
    }

    [Fact]
    public void ABulletHitCostsALifeAndChangesTheMaterial()
    {
        Play(1);
        Assert.Equal("mat4", Movimiento.characterRenderer.material.name);
        // The 360 frames are 6 s; by then a bullet fired from x = 40 is expected to have hit the
        // player at x = 0 and been destroyed.
        Play(360);
        Assert.Equal(2, Movimiento.vidas);
        Assert.Null(Obj("Bala"));
        Assert.Equal("mat3", Movimiento.characterRenderer.material.name);
    }

    [Fact]
    public void OutOfLivesHoldsThePlayerAtTheRespawnPoint()
    {
        Play(1, KeyCode.Space);
        Play(30, KeyCode.D);
        Movimiento.vidas = 0;
        Play(30, KeyCode.D);
        // x = 0 is where the player started; it must be held there while D is down.
        Assert.Equal(0, Player.position.x, 0.01);
        Assert.Equal("mat1", Movimiento.characterRenderer.material.name);
    }

    [Fact]
    public void TwoSecondsInTheAcidCostALife()
    {
        // The acid trigger spans x 50 to 70. Setting the position directly is picked up by the
        // next frame's contact pass as an enter or an exit.
        Player.position = new Vector3(60, 0, 0);
        Play(60);
        // x = 85 lies outside both the acid and the heal trigger (74.5 to 75.5).
        Player.position = new Vector3(85, 0, 0);
        Play(120);
        Assert.Equal(3, Movimiento.vidas);
        Player.position = new Vector3(60, 0, 0);
        // 130 frames are about 2.17 s, just over the two seconds.
        Play(130);
        Assert.Equal(2, Movimiento.vidas);
    }

    [Fact]
    public void TheHealPickupLiftsRestoresLivesAndSetsTheRespawnPoint()
    {
        Play(1, KeyCode.Space);
        Movimiento.vidas = 1;
        Player.position = new Vector3(75, 0, 0);
        Play(30);
        Assert.True(Player.position.y > 1);
        Assert.Equal(1, Movimiento.vidas);
        Play(45);
        // After 75 frames in all (1.25 s), lives are back to 3 and the respawn x is the pickup's.
        Assert.Equal(3, Movimiento.vidas);
        Assert.Equal(75, Obj("Jugador").GetComponent<Respawn>().posicionRespawn.x, 0.01);
    }

    [Fact]
    public void TheGoalEndsTheRun()
    {
        Play(1, KeyCode.Space);
        // The goal trigger spans x 149.5 to 150.5.
        Player.position = new Vector3(150, 0, 0);
        Play(1);
        Assert.Null(Obj("Casco"));
        Assert.True(Movimiento.finjuego);
        Play(30, KeyCode.D);
        Assert.Equal(150, Player.position.x, 0.01);
        // After the goal, the camera's z offset is expected at -4 rather than -16.
        Assert.Equal(-4, CameraOffset.z, 0.01);
    }

    [Fact]
    public void EscapeQuits()
    {
        Assert.True(SceneManager.RunFrame(1f / 60));
        // RunFrame returns false from the frame in which a script calls Application.Quit.
        Assert.False(SceneManager.RunFrame(1f / 60, KeyCode.Escape));
    }

    [Fact]
    public void TheCameraKeepsItsOffset()
    {
        Play(1, KeyCode.Space);
        Vector3 offset = CameraOffset;
        Play(30, KeyCode.D);
        Play(10, KeyCode.W);
        // The offsets are compared as text, so they must agree to two decimals.
        Assert.Equal(offset.ToString(), CameraOffset.ToString());
    }

    [Fact]
    public void TheEnemyPatrolsLeftThenRight()
    {
        Play(60);
        // The enemy started at x 135, so this means 5 units in one second.
        Assert.Equal(130, Obj("Enemigo").transform.position.x, 0.01);
        Play(242);
        float turned = Obj("Enemigo").transform.position.x;
        // 242 more frames are about 4.03 s. At 5 units/s that covers the 20 units from 130 to 110,
        // where the enemy has turned, within half a unit.
        Assert.Equal(110, turned, 0.5);
        Play(60);
        Assert.Equal(turned + 5, Obj("Enemigo").transform.position.x, 0.01);
    }

    [Fact]
    public void TheTurretFiresEveryTwoSecondsAtWhereThePlayerStood()
    {
        // The turret's trigger spans x 90 to 110, and the player stands inside it at 95.
        Player.position = new Vector3(95, 0, 0);
        // 125 frames are about 2.08 s, just past the first two seconds.
        Play(125);
        GameObject shot = Obj("Proyectil");
        Player.position = new Vector3(105, 0, 0);
        Play(20);
        // From x 100 the shot must head left, toward 95 where the player stood, not toward 105.
        Assert.True(shot.transform.position.x < 98);
        Play(20);
        Assert.Null(Obj("Proyectil"));
        Play(90);
        // By now 255 frames (4.25 s) have passed, past the next two-second mark.
        Assert.NotNull(Obj("Proyectil"));
    }

    [Fact]
    public void TheSpawnerSendsABulletLeftEverySpawnRate()
    {
        // At z = 10 the player's box (z 9.5 to 10.5) is clear of bullets on z = 0, so no bullet is
        // spent on a hit.
        Player.position = new Vector3(0, 0, 10);
        Play(510);
        Vector3[] bullets = SceneManager.liveObjects.Where(o => o.name == "Bala").Select(o => o.transform.position).ToArray();
        Assert.Equal(2, bullets.Length);
        // The expected values read as 25 units/s. The newer bullet has flown 0.5 s from x 40,
        // giving 27.5, and the two are 25 × spawnRate 4 = 100 apart.
        Assert.Equal(40 - 25 * 0.5, bullets[1].x, 0.5);
        Assert.Equal(100, bullets[1].x - bullets[0].x, 0.5);
        Assert.Equal(1.75, bullets[1].y, 0.01);
    }

    [Fact]
    public void LeavingTheCubeTriggerSendsItAway()
    {
        // The cube's trigger spans x 119.5 to 120.5. The floor also touches it, but an exit is
        // sent only when a touching pair parts.
        Player.position = new Vector3(120, 0, 0);
        Play(1);
        Assert.Equal(120, Obj("Cubo").transform.position.x);
        Player.position = new Vector3(125, 0, 0);
        Play(1);
        // Leaving the trigger must send the cube to (0, 200, 0).
        Assert.Equal("(0.00, 200.00, 0.00)", Obj("Cubo").transform.position.ToString());
    }

    [Fact]
    public void OneMusicManagerAndTheZoneSwitchesTheTrackForThePlayer()
    {
        // This second manager is added after the level's own.
        GameObject second = new GameObject("Musica2");
        second.AddComponent<AudioSource>();
        second.AddComponent<MusicManager>();
        AudioSource music = Obj("Musica").GetComponent<AudioSource>();
        Play(1); // the floor touches the zone: not the player
        Assert.Null(Obj("Musica2"));
        Assert.Equal("tema1", music.clip.name);
        // The music trigger spans x 9 to 11.
        Player.position = new Vector3(10, 0, 0);
        Play(1);
        Assert.Equal("tema2", music.clip.name);
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void ThePlayerSoundsFollowTheKeys()
    {
        AudioSource sound = Obj("Jugador").GetComponent<AudioSource>();
        foreach (KeyCode key in new[] { KeyCode.A, KeyCode.D })
        {
            Play(1, key);
            // A or D must start the looping step sound, and a frame with no key must stop it.
            Assert.Equal(("pasos", true, true), (sound.clip.name, sound.loop, sound.isPlaying));
            Play(1);
            Assert.False(sound.isPlaying);
        }
        Play(1, KeyCode.S);
        Assert.Equal(("dash", false, true), (sound.clip.name, sound.loop, sound.isPlaying));
        Play(1, KeyCode.W);
        Assert.Equal(("salto", false, true), (sound.clip.name, sound.loop, sound.isPlaying));
    }

    [Fact]
    public void SaludJugadorLosesALifeToABulletAndHeals()
    {
        SaludJugador salud = Obj("Jugador").GetComponent<SaludJugador>();
        Play(360);
        Assert.Equal(2, salud.vidas);
        Player.position = new Vector3(75, 0, 0);
        Play(1);
        // One frame on the heal trigger must bring SaludJugador back to 3.
        Assert.Equal(3, salud.vidas);
    }
}
