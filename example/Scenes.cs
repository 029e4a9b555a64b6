/*
 * Builds, in code, the object trees of the four scenes (the menu with its chain of screens, the
 * two arenas and the wave demo) and hands each builder to Host under its scene name. Open resets
 * Host, registers all four builders and loads the menu or the demo. The arenas are built only when
 * something later loads them by name. Small helpers place objects (Make) and add colliders and
 * bodies (Sphere, Box, Body), and Host.Prefab makes the templates that game code clones. Every
 * builder sets the components' public fields after AddComponent has returned, so code that reads
 * those fields cannot rely on them before Start.
 */
using Assets._Waves.Assets.Cannon;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds, in code, the objects that the game's scenes hold, the way the engine would load them.
/// Art is left blank: images without sprites, materials without textures.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// These names are the keys the builders are registered under. Program.Status lists every
    /// loaded scene except MenuScene and DemoScene as an arena, so any new scene that is not an
    /// arena must be added to that filter too.
    /// </summary>
    public const string MenuScene = "Menu";
    public const string FuscannonScene = "Waves-Lorveza";
    public const string DuckLeagueScene = "Waves-Brasafen";
    public const string DemoScene = "Demo";
    /// <summary>
    /// Used both as the Water object's layer and, shifted, as the whirlpool cannon's raycast mask:
    /// 1 &lt;&lt; 4 is 16, which selects layer 4 alone.
    /// </summary>
    public const int WaterLayer = 4;

    /// <summary>
    /// Menu turns each name into its own object holding an AudioSource. Nothing keeps a reference
    /// to them, so their names are the only way to reach them.
    /// </summary>
    static readonly string[] Sounds =
    {
        "SelectSound", "EnterSound", "CountSound1", "CountSound2", "CountSound3", "ScoreSound", "WinnerSound",
        "HoseSound", "LaserSound", "Splash1Sound", "SplashSmall1Sound", "SqueakSingleSound", "PenguinSound",
        "PlungerSound", "PowerUpSound", "GrowSound", "ShrinkSound", "SwitchSound1"
    };

    /// <summary>
    /// A fresh world holding the menu scene, or the wave demo, with both arenas ready to load.
    /// </summary>
    public static void Open(bool demo)
    {
        Host.Reset();
        Host.RegisterScene(MenuScene, Menu);
        Host.RegisterScene(FuscannonScene, Fuscannon);
        Host.RegisterScene(DuckLeagueScene, DuckLeague);
        Host.RegisterScene(DemoScene, Demo);
        // Only the scene chosen here is built now. The two arenas stay registered until something
        // loads them by name.
        Host.Load(demo ? DemoScene : MenuScene);
    }

    public static void Menu()
    {
        // The menu scene holds the only AudioListener that any builder here creates.
        var camera = new GameObject("UI Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioListener>();
        foreach (var sound in Sounds)
        {
            new GameObject(sound).AddComponent<AudioSource>();
        }

        // MainGame comes first so that its Start hides the screens before theirs run.
        var main = new GameObject("MainGame").AddComponent<MainGame>();
        // The child names listed here must include every name later passed to Child for that
        // screen, since Child takes .gameObject from whatever FindChild returns.
        var pause = Screen<PauseScreen>("PauseScreen", main, "Arrow", "Main Menu Text", "Restart Text", "Resume Text");
        var start = Screen<StartScreen>("StartScreen", main, "Arrow", "Play Text", "Credits Text");
        var credits = Screen<CreditsScreen>("CreditsScreen", main, "Credits Text");
        var mode = Screen<GameModeScreen>("GameModeScreen", main, "Arrow", "Fuscannon Image", "Duck League Image");
        // Both modes share one component type per step, so these pairs differ only in object name
        // and in the references wired below.
        var fuscannonIntro = Screen<GameIntroScreen>("FuscannonGameIntroScreen", main, "Title Image");
        var duckLeagueIntro = Screen<GameIntroScreen>("DuckLeagueGameIntroScreen", main, "Title Image");
        var fuscannonInstructions = Screen<InstructionsScreen>("FuscannonInstructionsScreen", main, "Controls Image");
        var duckLeagueInstructions = Screen<InstructionsScreen>("DuckLeagueInstructionsScreen", main, "Controls Image");
        var fuscannonReady = Screen<GetReadyScreen>("FuscannonGetReadyScreen", main, "NumberThree", "NumberTwo", "NumberOne");
        var duckLeagueReady = Screen<GetReadyScreen>("DuckLeagueGetReadyScreen", main, "NumberThree", "NumberTwo", "NumberOne");
        var results = Screen<ResultsScreen>("ResultsScreen", main, "Arrow", "Player1ScoreText", "Player2ScoreText", "CannonsImage", "DucksImage");

        // MainGame is given ten of the screens. The results screen is not among them.
        main.PauseScreen = pause.gameObject;
        main.StartScreen = start.gameObject;
        main.CreditsScreen = credits.gameObject;
        main.GameModeScreen = mode.gameObject;
        main.FuscannonGameIntroScreen = fuscannonIntro.gameObject;
        main.DuckLeagueGameIntroScreen = duckLeagueIntro.gameObject;
        main.FuscannonInstructionsScreen = fuscannonInstructions.gameObject;
        main.DuckLeagueInstructionsScreen = duckLeagueInstructions.gameObject;
        main.FuscannonGetReadyScreen = fuscannonReady.gameObject;
        main.DuckLeagueGetReadyScreen = duckLeagueReady.gameObject;

        // Each screen gets only the screens it leads to. The start screen links to the mode and
        // credits screens, the mode screen to both intros, and the credits, pause and results
        // screens link back to the start screen.
        pause.StartScreen = start.gameObject;
        pause.Arrow = Child(pause, "Arrow");
        start.Arrow = Child(start, "Arrow");
        start.GameModeScreen = mode.gameObject;
        start.CreditsScreen = credits.gameObject;
        credits.StartScreen = start.gameObject;
        mode.Arrow = Child(mode, "Arrow");
        mode.FuscannonGameIntroScreen = fuscannonIntro.gameObject;
        mode.DuckLeagueGameIntroScreen = duckLeagueIntro.gameObject;
        // Each intro gets both instructions screens rather than just its own, and each
        // instructions screen gets both get-ready screens, so choosing between them is left to the
        // screens' own code.
        foreach (var intro in new[] { fuscannonIntro, duckLeagueIntro })
        {
            intro.FuscannonInstructionsScreen = fuscannonInstructions.gameObject;
            intro.DuckLeagueInstructionsScreen = duckLeagueInstructions.gameObject;
        }
        foreach (var instructions in new[] { fuscannonInstructions, duckLeagueInstructions })
        {
            instructions.FuscannonGetReadyScreen = fuscannonReady.gameObject;
            instructions.DuckLeagueGetReadyScreen = duckLeagueReady.gameObject;
        }
        foreach (var ready in new[] { fuscannonReady, duckLeagueReady })
        {
            // These three children exist because Screen created them from the names passed at the
            // two GetReadyScreen calls above.
            ready.NumberThree = Child(ready, "NumberThree");
            ready.NumberTwo = Child(ready, "NumberTwo");
            ready.NumberOne = Child(ready, "NumberOne");
        }
        results.Arrow = Child(results, "Arrow");
        results.StartScreen = start.gameObject;
        results.Player1ScoreText = Child(results, "Player1ScoreText");
        results.Player2ScoreText = Child(results, "Player2ScoreText");
        results.CannonsImage = Child(results, "CannonsImage");
        results.DucksImage = Child(results, "DucksImage");
        // These sprites carry only a name. That is enough for Program.Show, which prints ", sprite
        // NAME" for any Image whose sprite is set.
        results.Player1WinSprite = new Sprite { name = "Player1WinSprite" };
        results.Player2WinSprite = new Sprite { name = "Player2WinSprite" };
        results.PlayerDrawSprite = new Sprite { name = "PlayerDrawSprite" };
    }

    // A screen is an Image; a child whose name ends in "Text" holds a Text, the others an Image.
    static T Screen<T>(string name, MainGame main, params string[] children) where T : ScreenBase, new()
    {
        // Every screen is parented under MainGame's object, so the whole menu hangs off one root.
        // For example, "Play Text" ends in "Text" and gets a Text, while "CannonsImage" and
        // "Arrow" get an Image.
        var screen = Make(name, main.transform);
        screen.AddComponent<Image>();
        foreach (var child in children)
        {
            var g = Make(child, screen.transform);
            if (child.EndsWith("Text"))
            {
                g.AddComponent<Text>();
            }
            else
            {
                g.AddComponent<Image>();
            }
        }
        // The screen's own component is added last, once its Image and all its children already
        // exist.
        return screen.AddComponent<T>();
    }

    /// <summary>
    /// The name is looked up under this parent only, so screens can share child names such as
    /// "Arrow".
    /// </summary>
    static GameObject Child(Component parent, string name)
    {
        return parent.transform.FindChild(name).gameObject;
    }

    /// <summary>
    /// SetParent with false keeps the new object's local values, so x, y and z are offsets in the
    /// parent's local space. Make("Nozzle", t, 0f, 0f, 1f) puts the nozzle one unit along the
    /// parent's forward. With no parent, local and world positions are the same.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, float x = 0f, float y = 0f, float z = 0f)
    {
        var g = new GameObject(name);
        g.transform.SetParent(parent, false);
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    static SphereCollider Sphere(GameObject g, float radius, bool isTrigger)
    {
        var collider = g.AddComponent<SphereCollider>();
        collider.radius = radius;
        collider.isTrigger = isTrigger;
        return collider;
    }

    static BoxCollider Box(GameObject g, float x, float y, float z, bool isTrigger)
    {
        var collider = g.AddComponent<BoxCollider>();
        collider.size = new Vector3(x, y, z);
        collider.isTrigger = isTrigger;
        return collider;
    }

    /// <summary>
    /// Gravity is off for every body made here. Demo turns it back on for its character alone.
    /// </summary>
    static Rigidbody Body(GameObject g, float drag, bool isKinematic = false)
    {
        var body = g.AddComponent<Rigidbody>();
        body.useGravity = false;
        body.drag = drag;
        body.isKinematic = isKinematic;
        return body;
    }

    /// <summary>
    /// The pool: a trigger box on the water layer whose top is at height zero, with its splash.
    /// </summary>
    static void Water()
    {
        // The box is 2 high and centred at y -1, so it spans -2 to 0: its top is the height-zero
        // surface. It is 100 by 100 across, much larger than either arena.
        var water = Make("Water", null, 0f, -1f, 0f);
        water.layer = WaterLayer;
        Box(water, 100f, 2f, 100f, true);

        // The splash template carries a 2-second particle system and a child shock wave. The shock
        // wave gets the child's transform to scale, its radius-1 trigger sphere to size and its
        // own renderer.
        var splash = Host.Prefab("Splash");
        splash.AddComponent<ParticleSystem>().duration = 2f;
        splash.AddComponent<DestroyAfterParticles>();
        var wave = Make("ShockWave", splash.transform);
        var waveCollider = Sphere(wave, 1f, true);
        var shockWave = wave.AddComponent<ShockWave>();
        shockWave.ExpandRate = 4f;
        shockWave.SinkRate = 0.5f;
        shockWave.Duration = 1.5f;
        shockWave.TintColorStart = new Color(1f, 1f, 1f, 1f);
        shockWave.WaveToScale = wave.transform;
        shockWave.ColliderToSize = waveCollider;
        shockWave.WaveRenderer = wave.AddComponent<MeshRenderer>();
        shockWave.WaveRenderer.sharedMaterial = new Material("ShockWave");

        // The splash template is handed to the surface after it is fully assembled, so nothing
        // reads a half-built splash through this field.
        water.AddComponent<WaterSurface>().SplashPrefab = splash;
    }

    /// <summary>
    /// Drag 1 and a solid radius-0.5 sphere. Fuscannon uses this duck as its target, and Duck
    /// League uses it as the ball.
    /// </summary>
    static Duck Duck()
    {
        var duck = Make("Duck");
        Body(duck, 1f);
        Sphere(duck, 0.5f, false);
        duck.AddComponent<WaterInteractable>();
        duck.AddComponent<FreezeY>();
        duck.AddComponent<DuckSqueak>();
        return duck.AddComponent<Duck>();
    }

    static GameObject CannonBallPrefab()
    {
        var ball = Host.Prefab("CannonBall");
        Body(ball, 0f);
        Sphere(ball, 0.25f, false);
        ball.AddComponent<CannonBall>();
        return ball;
    }

    static GoalScore Goal(string name, bool isPlayerOne, float x, float z, float width, float depth, GameObject duckStart)
    {
        var goal = Make(name, null, x, 0f, z);
        Box(goal, width, 2f, depth, true);
        var score = goal.AddComponent<GoalScore>();
        score.IsPlayerOne = isPlayerOne;
        score.duckStart = duckStart;
        score.scoreCard = Make(name + " Score", goal.transform, 0f, 3f, 0f);
        score.scoreCard.AddComponent<Text>();
        return score;
    }

    /// <summary>
    /// Fuscannon: player one's six cannons along the near side (z -9) with their goal behind them,
    /// player two's along the far side, turned round.
    /// </summary>
    public static void Fuscannon()
    {
        Water();

        var duck = Duck();
        foreach (var side in new[] { "Left", "Right" })
        {
            // The two lasers mirror each other in x. Left runs from (-1, 0, 1) to (-3, 0, 3) and
            // Right from (1, 0, 1) to (3, 0, 3), both relative to the duck.
            var laser = Make("Laser " + side, duck.transform);
            laser.AddComponent<LineRenderer>();
            var oscillate = laser.AddComponent<LineEndOscillate>();
            oscillate.Point1 = Make("Point 1", laser.transform, side == "Left" ? -1f : 1f, 0f, 1f).transform;
            oscillate.Point2 = Make("Point 2", laser.transform, side == "Left" ? -3f : 3f, 0f, 3f).transform;
            oscillate.Speed = 4f;
            // This is a squared distance: 0.01 is a radius of 0.1.
            oscillate.ArrivalThresholdSquared = 0.01f;
        }

        // One empty start point at the origin, shared by both goals.
        var duckStart = Make("Duck Start");
        var celebration = Host.Prefab("Goal Celebration");
        celebration.AddComponent<GoalCelebration>();
        Make("Confetti", celebration.transform).AddComponent<ParticleSystem>().loop = true;
        Make("Banner", celebration.transform).SetActive(false);

        foreach (var isPlayerOne in new[] { true, false })
        {
            // side is -1 for player one and +1 for player two. Player one's goal sits at z -12,
            // its keeper at -10.5 and its cannons at -9, and player two's mirror these at positive
            // z.
            float side = isPlayerOne ? -1f : 1f;
            // Width 6 and depth 2 make player one's goal span x -3 to 3 and z -13 to -11.
            var goal = Goal(isPlayerOne ? "Goal P1" : "Goal P2", isPlayerOne, 0f, 12f * side, 6f, 2f, duckStart);
            goal.goalCelebrationPrefab = celebration;

            var keeper = Make(isPlayerOne ? "Goal Keeper P1" : "Goal Keeper P2", null, 0f, 0f, 10.5f * side);
            // Player two's keeper is turned 180 degrees so that it faces the other way along z,
            // like player two's cannons.
            keeper.transform.rotation = Quaternion.Euler(0f, isPlayerOne ? 0f : 180f, 0f);
            keeper.AddComponent<GoalKeeper>().IsPlayerOne = isPlayerOne;
            // The keeper body is heavier (mass 3) and has more drag (2) than the duck.
            Body(keeper, 2f).mass = 3f;
            var penguin = Make("Penguin", keeper.transform);
            Sphere(penguin, 0.5f, false);
            penguin.AddComponent<Quack>();
        }

        // The object must keep the name "PowerUps": CannonBarrelBase.Init finds it by that name to
        // read rapid fire, and without it no barrel ever fires rapidly.
        var powerUps = Make("PowerUps").AddComponent<PowerUps>();
        // Each template gets a 5-second duration, a kinematic body and a radius-0.5 trigger ball
        // (see PowerUp).
        powerUps.PossiblePowerUps = new[] { PowerUp<BigDuckPowerUp>("BigDuckPowerUp"), PowerUp<RapidFirePowerUp>("RapidFirePowerUp"), PowerUp<TripleKeeperPowerUp>("TripleKeeperPowerUp") };

        var cannonBall = CannonBallPrefab();
        // The whirlpool template has a radius-3 trigger sphere, lasts 10 and holds a looping
        // particle system.
        var whirlpool = Host.Prefab("Whirlpool");
        var whirlpoolParticles = whirlpool.AddComponent<ParticleSystem>();
        whirlpoolParticles.loop = true;
        Sphere(whirlpool, 3f, true);
        var pool = whirlpool.AddComponent<Whirlpool>();
        pool.Duration = 10f;
        pool.Particles = whirlpoolParticles;

        // These two materials are shared by every cannon of both sides. Each player also gets its
        // own selector and barrel materials below.
        var selector = new Material("Selector 1");
        var barrel = new Material("CannonBarrelImage 1");
        foreach (var isPlayerOne in new[] { true, false })
        {
            var player = Make(isPlayerOne ? "Player 1" : "Player 2").AddComponent<Player>();
            player.IsPlayerOne = isPlayerOne;
            player.SelectorMaterial = new Material(isPlayerOne ? "Selector P1" : "Selector P2");
            player.CannonMaterial = new Material(isPlayerOne ? "CannonBarrel P1" : "CannonBarrel P2");

            // Six cannon slots per side, each holding all three weapons under one CannonSwitcher.
            for (int i = 0; i < 6; i++)
            {
                // Cannon i stands at x = -10 + 4i for player one and x = 10 - 4i for player two.
                // That gives -10, -6, -2, 2, 6, 10 along z -9, and the same spots in reverse order
                // along z 9, all at height 0.25.
                var root = Make("Cannon P" + player.PlayerNumber + " - " + (i + 1), null, (isPlayerOne ? -10f : 10f) + (isPlayerOne ? 4f : -4f) * i, 0.25f, isPlayerOne ? -9f : 9f);
                root.transform.rotation = Quaternion.Euler(0f, isPlayerOne ? 0f : 180f, 0f);
                var switcher = root.AddComponent<CannonSwitcher>();
                switcher.OnlyChangeActive = true;

                var ballCannon = Weapon<Cannon>("Cannon", root, isPlayerOne, selector, barrel);
                ballCannon.CannonBallPrefab = cannonBall;
                ballCannon.Nozzle = Make("Nozzle", ballCannon.transform, 0f, 0f, 1f).transform;

                var waterCannon = Weapon<WaterCannon>("Water Cannon", root, isPlayerOne, selector, barrel);
                waterCannon.Range = 30f;
                // TargetLayers is 1, only bit 0, while WaterRaycastLayer below is 1 << 4 = 16,
                // only layer 4.
                waterCannon.TargetLayers = 1;
                waterCannon.EmissionPosition = Make("Nozzle", waterCannon.transform, 0f, 0f, 1f).transform;
                // The particles sit on the nozzle object itself, so they emit from the
                // EmissionPosition.
                waterCannon.Particles = waterCannon.EmissionPosition.gameObject.AddComponent<ParticleSystem>();
                waterCannon.Particles.loop = true;

                var whirlpoolCannon = Weapon<WhirlpoolCannon>("Whirlpool Cannon", root, isPlayerOne, selector, barrel);
                whirlpoolCannon.WhirlpoolPrefab = whirlpool;
                whirlpoolCannon.WaterRaycastLayer = 1 << WaterLayer;
                // This nozzle is raised 1 unit. Its 10-degree turn about x tips its forward
                // downward in Unity's axes, toward the water surface.
                whirlpoolCannon.Nozzle = Make("Nozzle", whirlpoolCannon.transform, 0f, 1f, 1f).transform;
                whirlpoolCannon.Nozzle.localRotation = Quaternion.Euler(10f, 0f, 0f);
                var laser = Make("Laser", whirlpoolCannon.transform);
                whirlpoolCannon.Laser = laser.AddComponent<LineRenderer>();
                // The aiming laser starts inactive.
                laser.SetActive(false);

                // The switcher receives the three weapon objects built above, all children of the
                // same root.
                switcher.Cannon = ballCannon.gameObject;
                switcher.WaterBubbleCannon = waterCannon.gameObject;
                switcher.WhirlpoolCannon = whirlpoolCannon.gameObject;
            }
        }
    }

    // A weapon holds its CannonBase and barrel, a pulsing selector, a light and the barrel image.
    static T Weapon<T>(string name, GameObject root, bool isPlayerOne, Material selector, Material barrel) where T : CannonBarrelBase, new()
    {
        // IsNear follows the side: true for player one's cannons along z -9.
        var weapon = Make(name, root.transform);
        weapon.AddComponent<CannonBase>().IsNear = isPlayerOne;
        var selectorObject = Make("Selector", weapon.transform, 0f, -0.2f, 0f);
        selectorObject.AddComponent<MeshRenderer>().sharedMaterial = selector;
        selectorObject.AddComponent<Pulse>();
        // The light is an empty placed object; no light component is added.
        Make("Point light", weapon.transform, 0f, 2f, 0f);
        Make("Barrel", weapon.transform).AddComponent<MeshRenderer>().sharedMaterial = barrel;
        // The barrel component is added last, after its selector, light and barrel children exist.
        return weapon.AddComponent<T>();
    }

    static GameObject PowerUp<T>(string name) where T : PowerUpBase, new()
    {
        var powerUp = Host.Prefab(name);
        // Duration is set right after AddComponent returns. The body is kinematic, so physics
        // forces do not move a power-up, and the ball's trigger sphere does the touching.
        powerUp.AddComponent<T>().PowerUpDuration = 5f;
        Body(powerUp, 0f, true);
        var ball = Make("Ball", powerUp.transform);
        Sphere(ball, 0.5f, true);
        ball.AddComponent<MeshRenderer>().sharedMaterial = new Material(name);
        Make("Light", ball.transform);
        return powerUp;
    }

    /// <summary>
    /// Duck League: team one starts on the right and attacks the left goal, team two the reverse.
    /// </summary>
    public static void DuckLeague()
    {
        Water();
        // The duck built by Duck serves as the ball; it has the same body and sphere as in
        // Fuscannon.
        var ball = Duck().gameObject;
        var duckStart = Make("Duck Start");
        var cannonBall = CannonBallPrefab();
        // Each goal is 2 wide in x and 6 deep in z, so the left one spans x -15 to -13 and z -3 to
        // 3. IsPlayerOne is true only on the right goal, the one team one defends according to the
        // Ducky calls below.
        var leftGoal = Goal("Left Goal", false, -14f, 0f, 2f, 6f, duckStart);
        var rightGoal = Goal("Right Goal", true, 14f, 0f, 2f, 6f, duckStart);
        // One reset object is shared by both goals and holds every spawn point and duck.
        var reset = Make("Reset").AddComponent<ResetComponent>();
        leftGoal.resetComponent = reset;
        rightGoal.resetComponent = reset;
        reset.LeftGoal = leftGoal.gameObject;
        reset.RightGoal = rightGoal.gameObject;

        // Team one spawns at positive x: the player at 3, and the AI ducks at 6 and 9, each at z
        // -3 and 3. Team two mirrors this at negative x.
        reset.Player1SpawnPoint = Make("Player 1 Spawn", null, 3f, 0f, 0f);
        reset.Player1AI1SpawnPoint = Make("Player 1 AI 1 Spawn", null, 6f, 0f, -3f);
        reset.Player1AI2SpawnPoint = Make("Player 1 AI 2 Spawn", null, 6f, 0f, 3f);
        reset.Player1AI3SpawnPoint = Make("Player 1 AI 3 Spawn", null, 9f, 0f, -3f);
        reset.Player1AI4SpawnPoint = Make("Player 1 AI 4 Spawn", null, 9f, 0f, 3f);
        reset.Player2SpawnPoint = Make("Player 2 Spawn", null, -3f, 0f, 0f);
        reset.Player2AI1SpawnPoint = Make("Player 2 AI 1 Spawn", null, -6f, 0f, -3f);
        reset.Player2AI2SpawnPoint = Make("Player 2 AI 2 Spawn", null, -6f, 0f, 3f);
        reset.Player2AI3SpawnPoint = Make("Player 2 AI 3 Spawn", null, -9f, 0f, -3f);
        reset.Player2AI4SpawnPoint = Make("Player 2 AI 4 Spawn", null, -9f, 0f, 3f);
        reset.Player1 = Ducky("Player 1", true, reset.Player1SpawnPoint, ball, leftGoal, rightGoal, cannonBall);
        reset.Player1AI1 = Ducky("Player 1 AI 1", true, reset.Player1AI1SpawnPoint, ball, leftGoal, rightGoal, cannonBall);
        reset.Player1AI2 = Ducky("Player 1 AI 2", true, reset.Player1AI2SpawnPoint, ball, leftGoal, rightGoal, cannonBall);
        reset.Player1AI3 = Ducky("Player 1 AI 3", true, reset.Player1AI3SpawnPoint, ball, leftGoal, rightGoal, cannonBall);
        reset.Player1AI4 = Ducky("Player 1 AI 4", true, reset.Player1AI4SpawnPoint, ball, leftGoal, rightGoal, cannonBall);
        // For team two the goal arguments are swapped: the right goal is its enemy goal and the
        // left goal its own.
        reset.Player2 = Ducky("Player 2", false, reset.Player2SpawnPoint, ball, rightGoal, leftGoal, cannonBall);
        reset.Player2AI1 = Ducky("Player 2 AI 1", false, reset.Player2AI1SpawnPoint, ball, rightGoal, leftGoal, cannonBall);
        reset.Player2AI2 = Ducky("Player 2 AI 2", false, reset.Player2AI2SpawnPoint, ball, rightGoal, leftGoal, cannonBall);
        reset.Player2AI3 = Ducky("Player 2 AI 3", false, reset.Player2AI3SpawnPoint, ball, rightGoal, leftGoal, cannonBall);
        reset.Player2AI4 = Ducky("Player 2 AI 4", false, reset.Player2AI4SpawnPoint, ball, rightGoal, leftGoal, cannonBall);

        // The plunger starts 10 above the water's top at height zero. Body leaves its gravity off,
        // as for every body here except the demo's character.
        var plunger = Make("Plunger", null, 3f, 10f, 4f);
        Body(plunger, 0f);
        Sphere(plunger, 0.5f, false);
        plunger.AddComponent<WaterInteractable>();
        plunger.AddComponent<PlungerFall>();

        // The shadow copies the ball's transform but not its rotation.
        var shadow = Make("Duck Shadow").AddComponent<CopyTransform>();
        shadow.CopyTarget = ball.transform;
        shadow.Rotation = false;
    }

    // A team duck on its spawn point facing the goal it attacks, with its camera and cannon; the
    // names without "AI" are driven by a player.
    static GameObject Ducky(string name, bool isPlayerOne, GameObject spawnPoint, GameObject ball, GoalScore enemyGoal, GoalScore ownGoal, GameObject cannonBall)
    {
        var duck = Make(name);
        // Spawn points and goals all sit at height 0, so LookAt only turns the duck about y.
        // Player 1 at (3, 0, 0) looking at the left goal at (-14, 0, 0) ends up facing -x.
        duck.transform.position = spawnPoint.transform.position;
        duck.transform.LookAt(enemyGoal.transform);
        Body(duck, 1f);
        Sphere(duck, 0.5f, false);

        var movement = duck.AddComponent<DuckyMovement>();
        // Contains is case-sensitive and matches "AI" anywhere in the name.
        movement.AI = name.Contains("AI");
        movement.IsPlayerOne = isPlayerOne;
        movement.ball = ball;
        movement.EnemyGoal = enemyGoal.gameObject;
        movement.OwnGoal = ownGoal.gameObject;

        // Every duck gets a camera 3 up and 5 behind it. Only ducks without "AI" in their name
        // also get the follow component.
        var camera = Make("Camera", duck.transform, 0f, 3f, -5f);
        movement.GameCamera = camera.AddComponent<Camera>();
        if (!movement.AI)
        {
            var follow = camera.AddComponent<CameraReleaseAndFollow>();
            follow.IsPlayerOne = isPlayerOne;
            follow.theBall = ball;
            follow.theDuck = duck;
        }

        // The cannon sits 0.8 ahead of the duck, and its nozzle is its own transform, so balls
        // leave from that point along the duck's forward.
        movement.cannon = Make("Cannon", duck.transform, 0f, 0f, 0.8f).AddComponent<Cannon>();
        movement.cannon.IsPlayerOne = isPlayerOne;
        movement.cannon.CannonBallPrefab = cannonBall;
        movement.cannon.Nozzle = movement.cannon.transform;
        return duck;
    }

    /// <summary>
    /// The wave demo: a Landscape holding one Cube, and a Character above it.
    /// </summary>
    public static void Demo()
    {
        var landscape = Make("Landscape");
        // The cube is a child of the landscape and has a solid 1-unit box, so its top is at y 0.5.
        var cube = Make("Cube", landscape.transform);
        Box(cube, 1f, 1f, 1f, false);
        cube.AddComponent<Cube>();
        // The character starts at y 2, so its 1-unit box has its bottom at 1.5, 1 above the cube's
        // top.
        var character = Make("Character", null, 0f, 2f, 0f);
        // This is the only body made here with gravity on.
        Body(character, 0f).useGravity = true;
        Box(character, 1f, 1f, 1f, false);
        character.AddComponent<Character>();
    }
}
