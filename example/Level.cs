// The level that the example plays and the tests load, built from the project's scripts the way the engine would load
// a scene: every inspector field that a script reads is set. All on z = 0, floor top at y = 0, the run goes toward +x.
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Level
{
    public static void Load()
    {
        // Each GameObject adds itself to the scene when it is built, so the scene has to be
        // emptied first; a second Load drops every object of the last one and sets the clock back
        // to 0.
        SceneManager.NewScene();

        GameObject piso = new GameObject("Piso") { layer = 8 };
        // Centred at y -0.5 with height 1, the floor's top is at y = 0, and it spans x from -10 to
        // 170 and z from -2 to 2.
        piso.transform.position = new Vector3(80, -0.5f, 0);
        piso.AddComponent<Collider>().size = new Vector3(180, 1, 4);

        GameObject jugador = new GameObject("Jugador") { tag = "Player" };
        CharacterController control = jugador.AddComponent<CharacterController>();
        // With the player at y = 0 this box spans y 0 to 2, so it stands exactly on the floor's
        // top.
        control.center = new Vector3(0, 1, 0);
        control.size = new Vector3(1, 2, 1);
        // Each frame runs the scripts in the order they were added, so on the player Respawn's
        // Start and Update come before Movimiento's.
        jugador.AddComponent<Respawn>();
        Movimiento movimiento = jugador.AddComponent<Movimiento>();
        movimiento.fuerzasalto = 8;
        movimiento.casco = new GameObject("Casco");
        movimiento.mat1 = new Material { name = "mat1" };
        movimiento.mat2 = new Material { name = "mat2" };
        movimiento.mat3 = new Material { name = "mat3" };
        movimiento.mat4 = new Material { name = "mat4" };
        movimiento.characterRenderer = jugador.AddComponent<MeshRenderer>();
        movimiento.personaje = jugador.transform;
        movimiento.personaje2 = new GameObject("Modelo").transform;
        movimiento.Control = control;
        // The ground check point is the player's own position, the bottom of its box, which is 0
        // from the floor while standing.
        movimiento.PisoCheck = jugador.transform;
        // Layer 8 gives the mask 256, the bit that Physics.CheckSphere tests against each
        // collider's layer.
        movimiento.PisoCapa = 1 << piso.layer;
        movimiento.maxDashTime = 1;
        movimiento.dashSpeed = 30;
        movimiento.dashStoppingSpeed = 6;
        movimiento.particulasDash = Prefab("ParticulasDash");
        // SaludJugador keeps its own vidas, apart from Movimiento.vidas.
        jugador.AddComponent<SaludJugador>().vidas = 3;
        jugador.AddComponent<AudioSource>();
        MusicManagmentPlayer sonidos = jugador.AddComponent<MusicManagmentPlayer>();
        Set(sonidos, "dasClip", new AudioClip { name = "dash" });
        Set(sonidos, "moveClip", new AudioClip { name = "pasos" });
        Set(sonidos, "jumpClip", new AudioClip { name = "salto" });

        Camara camara = new GameObject("Camara").AddComponent<Camara>();
        camara.transform.position = new Vector3(0, 2, -6);
        camara.targetObject = jugador.transform;
        camara.playerj = jugador;
        camara.player = movimiento;

        GameObject musica = new GameObject("Musica");
        AudioSource tema = musica.AddComponent<AudioSource>();
        tema.clip = new AudioClip { name = "tema1" };
        // It is started before MusicManager is added, so the first theme is already playing when
        // the scripts start.
        tema.Play();
        musica.AddComponent<MusicManager>();
        Set(Zone("ZonaMusica", "Untagged", 10, 2).AddComponent<MusicChangeTriggerer>(), "music", new AudioClip { name = "tema2" });

        // Its bullets fly left above the low zones, at the player's head.
        GameObject bala = Prefab("Bala");
        bala.tag = "bala";
        bala.AddComponent<Collider>().size = new Vector3(0.5f, 0.5f, 0.5f);
        bala.AddComponent<Bala>();
        SpawnEnemyDown lanzador = new GameObject("Lanzador").AddComponent<SpawnEnemyDown>();
        // A 0.5 bullet at y = 1.75 spans y 1.5 to 2. That is inside the player's 0 to 2 but over
        // the top of every one-unit zone.
        lanzador.transform.position = new Vector3(40, 1.75f, 0);
        Set(lanzador, "objectToSpawn", bala);
        Set(lanzador, "spawnRate", 4f);

        Zone("Acido", "AreaAcido", 60, 20);
        Zone("Vida", "RecuperarVida", 75, 1);

        GameObject proyectil = Prefab("Proyectil");
        Collider proyectilCollider = proyectil.AddComponent<Collider>();
        // The turret zone is also a trigger, and pairs of triggers raise no contact, so a shot
        // never reports entering the turret.
        proyectilCollider.isTrigger = true;
        proyectilCollider.size = new Vector3(0.5f, 0.5f, 0.5f);
        proyectil.AddComponent<BulletEnemy>().speed = 10;
        DisparoEnemigo torreta = Zone("Torreta", "Untagged", 100, 20).AddComponent<DisparoEnemigo>();
        // Shots start at the turret zone's own position, (100, 0.5, 0).
        torreta.spawn = torreta.transform;
        torreta.proyectilenemigo = proyectil;

        Zone("Cubo", "Untagged", 120, 1).AddComponent<Destruir>();
        GameObject enemigo = new GameObject("Enemigo");
        enemigo.transform.position = new Vector3(135, 0.5f, 0);
        enemigo.AddComponent<EnemyMovement>();
        // The goal spans x 149.5 to 150.5, 20 units before the floor ends.
        Zone("Meta", "meta", 150, 1);
    }

    // A trigger box on the floor, one unit high.
    static GameObject Zone(string name, string tag, float x, float width)
    {
        GameObject zone = new GameObject(name) { tag = tag };
        // The box spans y 0 to 1. Its bottom meets the floor's top, which counts as touching
        // within the collision skin, so every zone gets OnTriggerEnter from the floor on the first
        // frame.
        zone.transform.position = new Vector3(x, 0.5f, 0);
        Collider trigger = zone.AddComponent<Collider>();
        trigger.isTrigger = true;
        trigger.size = new Vector3(width, 1, 1);
        return zone;
    }

    /// <summary>
    /// The template is switched off, so its scripts never run and it takes part in no contact or
    /// CheckSphere; Instantiate returns switched-on copies.
    /// </summary>
    static GameObject Prefab(string name)
    {
        GameObject prefab = new GameObject(name);
        prefab.SetActive(false);
        return prefab;
    }

    // What the inspector does for a [SerializeField] private field.
    static void Set(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
}
