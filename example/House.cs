/*
 * Fills Engine.Scenes with one builder per scene name, and each builder runs when that scene
 * loads. A builder makes objects with Obj, gives them boxes with Box and sounds with Source, adds
 * the game's scripts and sets their public fields. Build makes the house for myscene2. It calls
 * its room helpers in a fixed order because Presses looks up objects by name: Narration and Build
 * must have made them first. Trigger and Press make the two kinds of narration spot; the other
 * helpers are built on top of them.
 */
using UnityEngine;

/// <summary>
/// The scenes, built in code as the editor's scene files would hold them: each object named as the
/// scripts look it up, its public fields wired. Clips are named placeholders, objects plain boxes.
/// Each box stands on its object's position. The player starts at the origin and W walks along +z.
/// </summary>
public static class House
{
    /// <summary>
    /// Program.Start loads this scene first.
    /// </summary>
    public const string Opening = "introscene";

    public static void Register()
    {
        // Each lambda runs only when its scene loads, so every load builds fresh objects.
        Engine.Scenes[Opening] = () =>
        {
            storyBook book = Obj("book", 0, 1, 0).AddComponent<storyBook>();
            book.startP = new Vector3(0, 1, 0);
            book.endP = new Vector3(0, 1, 3);
            book.moveLen = 4;
        };
        Engine.Scenes["outroscene"] = () =>
        {
            // The outro builds the same book as the opening, with the same points, but with
            // StoryBookOutro in place of storyBook.
            StoryBookOutro book = Obj("book", 0, 1, 0).AddComponent<StoryBookOutro>();
            book.startP = new Vector3(0, 1, 0);
            book.endP = new Vector3(0, 1, 3);
            book.moveLen = 4;
        };
        // A method group, so each load of myscene2 calls Build again and builds a new house.
        Engine.Scenes["myscene2"] = Build;
    }

    static void Build()
    {
        // The box is 1 high and sits on its origin at y -1, so its top is at y 0, where the player
        // stands. A depth of 190 around z 80 spans z -15 to 175, which covers every object up to
        // lunaTwin at 160.
        Box(Obj("floor", 0, -1, 80), 40, 1, 190);

        GameObject lyra = Obj("lyra", 0, 0, 0);
        // Lyra is turned 180 degrees about y, so her children sit mirrored in x and z. Main
        // Camera's local z of 4.5 lands at world (0, 2.5, -4.5), which is behind her for a walk
        // along +z.
        lyra.transform.rotation = Quaternion.Euler(0, 180, 0);
        lyra.AddComponent<Rigidbody>();
        Box(lyra, 1, 2, 1);
        Source(lyra, "hornChime", 1.5f);
        lyra.AddComponent<lyrascript>();
        // camTarg is 2.5 above Lyra's feet. The camera, magic and light hang under it, so they
        // follow her.
        Transform camTarg = Obj("camTarg", 0, 2.5f, 0, lyra.transform).transform;
        Obj("Main Camera", 0, 0, 4.5f, camTarg);
        Obj("lyramagic", 0, 0, 0, camTarg).AddComponent<ParticleSystem>();
        Obj("lyralight", 0, 0, 0, camTarg).AddComponent<Light>();
        // Unlike Main Camera, this camera has no parent, so it stays at (0, 6, -8) in world space.
        Obj("Special Camera", 0, 6, -8);
        Obj("BlackOut", 0, 0, 0).AddComponent<CanvasRenderer>();
        Obj("oatTarget", -14, 0, 130);

        GameObject logic = Obj("LOGIC", 0, 0, 0);
        // The AudioSource on LOGIC gets no clip.
        Source(logic);
        logic.AddComponent<NarMgr>();
        logic.AddComponent<SaveManager>();
        // The clip is 60 s long, but loop keeps isPlaying true after that. Play runs while the
        // scene is being built, so the music starts on the load frame.
        AudioSource music = Source(Obj("MUSIC", 0, 0, 0), "houseTheme", 60);
        music.loop = true;
        music.Play();

        // Narration must come before Presses, which finds echoVoice, lockedPress and phonePress by
        // name.
        Narration();
        PlayCount();
        Presses();
        Cellar();
        Bats();
        Ending();
    }

    /// <summary>The doors and the cloth past the bedroom, then the darkness and the two Lunas that end the game.</summary>
    static void Ending()
    {
        // The pantry door and the study door face each other at z 126, at x 6 and x -6.
        GameObject pantry = SelfPress("pantryDoor", 6, 126);
        SlideDoor slide = pantry.AddComponent<SlideDoor>();
        (slide.moveDir, slide.moveLen, slide.moveTime, slide.stopSpecial) = (Vector3.up, 3, 2, true);
        GameObject hallDoor = Obj("hallSlideDoor", 0, 0, 133);
        Source(hallDoor, "slideRumble", 5);
        slide = hallDoor.AddComponent<SlideDoor>();
        (slide.moveDir, slide.moveLen, slide.moveTime) = (new Vector3(1, 0, 0), 4, 1.5f);
        // The trigger box is 2 deep and centred on z 131, so it spans z 130 to 132. The player
        // enters it just before the door at 133.
        Trigger("slideTrigger", 0, 131, "slide1").toActivate = hallDoor;

        GameObject study = SelfPress("studyDoor", -6, 126);
        RotDoor rot = study.AddComponent<RotDoor>();
        // The hinge is a child placed at the door's own origin, so it moves with the door.
        rot.rotPoint = Obj("studyHinge", 0, 0, 0, study.transform).transform;
        rot.speed = 45;
        GameObject sheet = SelfPress("sheet", 6, 136);
        sheet.AddComponent<Animator>();
        ClothHandler cloth = sheet.AddComponent<ClothHandler>();
        cloth.pSys = Obj("dust", 0, 0, 0, sheet.transform).AddComponent<ParticleSystem>();
        // The closet stands 2 units past the sheet, at x 8 against the sheet's x 6.
        cloth.doorAnim = Obj("closet", 8, 0, 136).AddComponent<Animator>();

        GameObject luna = Obj("luna", -18, 0, 140);
        luna.AddComponent<LunaFlip>();
        // The trigger is 4 units in x from the Luna it sets off, at x -14 against her x -18.
        Trigger("lunaFlipTrigger", -14, 140, "luna1").toActivate = luna;
        GameObject dark = Obj("lunadark", 0, 0, 150);
        dark.AddComponent<DarknessSwitcher>();
        // Each of the last two triggers lies a few units before its target in z: 145 before 150,
        // and 156 before 160.
        Trigger("darkTrigger", 0, 145, "dark1").toActivate = dark;
        GameObject twin = Obj("lunaTwin", 0, 0, 160);
        twin.AddComponent<lunafipper>();
        Trigger("lunaTrigger", 0, 156, "luna2").toActivate = twin;
    }

    /// <summary>A press that sets off itself, with a sound that outlasts its move.</summary>
    static GameObject SelfPress(string name, float x, float z)
    {
        // Press is called with no lines, so this press has an empty audioFiles array.
        NarPress press = Press(name, x, z);
        press.toActivate = press.gameObject;
        // The sound's name comes from the press's own name, so studyDoor gets a clip named
        // studyDoorSound, 5 s long.
        Source(press.gameObject, name + "Sound", 5);
        return press.gameObject;
    }

    /// <summary>The bat swarm, then the bedroom's bat that flees a knife and attacks anyone else.</summary>
    static void Bats()
    {
        GameObject swarm = Obj("batSwarm", -8, 3, 108);
        BatManager bats = swarm.AddComponent<BatManager>();
        // A local function. Each system is a child at local (0, 0, 0), so all four sit at the
        // swarm's (-8, 3, 108).
        ParticleSystem Particles(string name) => Obj(name, 0, 0, 0, swarm.transform).AddComponent<ParticleSystem>();
        bats.immediateParticles = new[] { Particles("swarmBurst") };
        bats.normalParticles = new[] { Particles("swarmA"), Particles("swarmB") };
        bats.specialParticles = new[] { Particles("swarmSpecial") };
        // The centre has no parent, so these are world coordinates, 4 units further along z than
        // the swarm.
        bats.specialTransform = Obj("swarmCenter", -8, 3, 112).transform;
        // The trigger spans z 106 to 108 and hands the swarm to its NarCol as toActivate.
        Trigger("swarmTrigger", 0, 107, "swarm1").toActivate = swarm;

        // These two voice triggers set off nothing. bedroomVoice at z 111 and bedroomVoiceEnd at z
        // 121 bracket the bat at z 117.
        Trigger("bedroomVoice", 0, 111, "bedroom1");
        Trigger("bedroomVoiceEnd", 0, 121, "bedroomEnd1");
        GameObject bat = Obj("bat", 3, 1, 117);
        bat.AddComponent<Animator>();
        Source(bat, "batAttack", 2);
        changeattack attack = bat.AddComponent<changeattack>();
        attack.pSystem = Obj("batDust", 0, 0, 0, bat.transform).AddComponent<ParticleSystem>();
        attack.atkPSystem = Obj("batBite", 0, 0, 0, bat.transform).AddComponent<ParticleSystem>();
        // The scream is only a clip field. No AudioSource holds it.
        attack.screamClip = new AudioClip("batScream", 2);
        attack.blanketAnim = Obj("blanket", -3, 0, 117).AddComponent<Animator>();
        attack.runTarget = Obj("wardrobe", 6, 0, 121).transform;
        // The Animator goes on the wardrobe object itself, which runTarget points to through its
        // transform.
        attack.runTarget.gameObject.AddComponent<Animator>();
        Trigger("batTrigger", 0, 115, "batVoice1").toActivate = bat;
    }

    /// <summary>The wine press, its bottle and splash prefabs, and the wine cellar to the right, below y -1.</summary>
    static void Cellar()
    {
        // Engine.Asset takes the bottle out of the scene. No frame runs its scripts and no Find
        // reaches it; it only serves as the object that WineSpawn receives.
        GameObject wine = Engine.Asset(new GameObject("wine"));
        Source(wine);
        BoxCollider glass = Box(wine, 0.3f, 0.2f, 0.3f);
        WinePickup bottle = wine.AddComponent<WinePickup>();
        bottle.grabSound = new AudioClip("wineGrab", 1);
        bottle.whooshSound = new AudioClip("whoosh", 1);
        bottle.breakSound = new AudioClip("glassBreak", 1);
        // The splash is taken out of the scene the same way and is only reached through the
        // bottle's field.
        bottle.splashParticle = Engine.Asset(new GameObject("splash"));
        bottle.splashParticle.AddComponent<ParticleSystem>();
        NarPress press = Press("winePress", 6, 103, "wine1");
        // The wine press sets off itself, as SelfPress does, but it has a line (wine1) and no
        // sound of its own.
        press.toActivate = press.gameObject;
        press.gameObject.AddComponent<WineSpawn>().wine = wine;

        // The floor is 1 high on y -7, so its top is at y -6. It spans x 20 to 70 and z 80 to 120,
        // which places it beside the hall and below its floor.
        Box(Obj("cellarFloor", 45, -7, 100), 50, 1, 40);
        Transform candles = Obj("wineCandles", 45, -6, 100).transform;
        // These are children of the group at y -6, so the candles stand at world y -5.5 and z 90,
        // 100 and 110.
        foreach (float z in new[] { -10f, 0, 10 }) Obj("candle", 0, 0.5f, z, candles);
        GameObject room = Obj("fireroom", 45, -6, 100);
        Source(room, "fireRoar", 5);
        FireRoom fire = room.AddComponent<FireRoom>();
        // A local function. The flames have no parent and stand on the cellar floor at y -6.
        ParticleSystem Flame(string name, float x, float z) => Obj(name, x, -6, z).AddComponent<ParticleSystem>();
        fire.flamea = Flame("flamea", 45, 100).gameObject;
        fire.flameb = Flame("flameb", 45, 100).gameObject;
        fire.flameWalls = new[] { Flame("flameWallA", 30, 100), Flame("flameWallB", 60, 100) };
        fire.smoke = Flame("smoke", 45, 100);
        fire.door = Obj("cellarDoor", 21, -6, 100);
        // The door's box starts switched off, so it blocks nothing until something enables it.
        Box(fire.door, 1, 6, 8).enabled = false;
        GameObject check = Obj("FireCheck", 45, -6, 100);
        // A trigger box spanning x 36 to 54, y -6 to -2 and z 80 to 120, which covers the fire
        // room.
        Box(check, 18, 4, 40, true);
        Source(check, "burning", 3);
        check.AddComponent<FireTest>().miss = new AudioClip("fireMissed", 2);
    }

    /// <summary>What E presses on the way on, the knife and the amulet, the scare mirror and the oat walk.</summary>
    static void Presses()
    {
        NarPress radio = Press("radioPress", 6, 83, "radio1", "radio2");
        // The click clip is 0.2 s long. The same call adds the source to the radio and hands it to
        // pressAud.
        radio.pressAud = Source(radio.gameObject, "click", 0.2f);
        radio.special = Source(Obj("radioStatic", 8, 0, 83), "static", 1);
        radio.specialInd = 1;
        radio.music = new AudioClip("radioMusic", 60);
        radio.toAnimate = radio.gameObject.AddComponent<Animator>();
        radio.toAnimateTrigger = "Shake";

        NarPress gate = Press("gatePress", -6, 78, "gate1");
        gate.clear = true;
        // gateGuard is built here and is reachable only through the gate's toDisable.
        gate.toDisable = new[] { Trigger("gateGuard", 0, 88, "guard1") };
        gate.door = Obj("gate", 0, 0, 89).AddComponent<Animator>();
        // All three names come from Narration: the gate brings echoVoice and lockedPress back and
        // takes phonePress away.
        gate.toEnable = new[] { Find<NarCol>("echoVoice") };
        gate.toEnablePress = new[] { Find<NarPress>("lockedPress") };
        gate.toDisablePress = new[] { Find<NarPress>("phonePress") };

        // Carried lifts the knife to y 2.4 with a 2-wide pick-up box, and the amulet to the same
        // height with a 1-wide box.
        Carried(Press("knife", 6, 93), 2, 2.4f).AddComponent<KnifeLogic>();
        Carried(Press("amulet", -6, 93), 1, 2.4f).AddComponent<AmuletScript>();
        Press("mirrorPress", 6, 98, "mirror1").scare = 2;

        NarCol oat = Trigger("oatVoice", -14, 98, "oat1");
        // Lyra is found by name, so Build must create her before it calls Presses.
        oat.toActivate = Find<lyrascript>("lyra").gameObject;
        oat.scareTime = 12;
    }

    /// <summary>A press that picks itself up: a thin box at the E ray's height that a carried one is below.</summary>
    static GameObject Carried(NarPress press, float width, float height)
    {
        GameObject g = press.gameObject;
        press.toActivate = g;
        // The offset is added to the press's starting y of 0, so the object ends up at y equal to
        // height.
        g.transform.position += new Vector3(0, height, 0);
        BoxCollider box = g.GetComponent<BoxCollider>();
        // This resizes the BoxCollider that Press added instead of adding a second one. The box is
        // 0.2 thick and its centre is 0.1 up, so for a height of 2.4 it spans y 2.4 to 2.6.
        box.size = new Vector3(width, 0.2f, width);
        box.center = new Vector3(0, 0.1f, 0);
        // The component's name gives names such as knifeGrab for the 1 s clip.
        Source(g, press.name + "Grab", 1);
        return g;
    }

    /// <summary>
    /// Finds the object by name, then takes its component of type T.
    /// </summary>
    static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    /// <summary>The lines picked by the play count in save.dat, the rooms shown after a first play, and the reset.</summary>
    static void PlayCount()
    {
        // The box spans z 3 to 5, so it is the first trigger that the player meets when walking
        // from the origin.
        NarCol intro = Trigger("introVoice", 0, 4, "intro1");
        intro.altAudioFiles = Lines("introAgain1");
        intro.altAudioFiles2 = Lines("introThird1");
        NarCol kitchen = Trigger("kitchenVoice", 0, 57, "kitchen1");
        kitchen.altAudioFiles = Lines("kitchenRedo1", "kitchenRedo2");
        // The kettle's source is given to the kitchen NarCol as altSpecial.
        kitchen.altSpecial = Source(Obj("kettle", -6, 0, 57), "kettleWhistle", 3);
        kitchen.specialInd = 1;
        NarCol storm = Trigger("stormVoice", 0, 61, "storm1");
        storm.altAudioFiles = Lines("stormEven1");
        storm.altAudioFiles2 = Lines("stormOdd1");
        Trigger("bathroomvoice", 0, 65, "bathroomEcho");
        Trigger("toiletvoicetouch", 0, 69, "toiletDrip");
        Press("toiletvoicepress", 6, 69, "toiletFlush");
        NarPress reset = Press("saveButton", -6, 69, "resetChime");
        // The reset press sets off itself, and that object also carries SaveButton.
        reset.toActivate = reset.gameObject;
        reset.gameObject.AddComponent<SaveButton>();
    }

    /// <summary>The hall's narration triggers, its two doors and the voice events behind them.</summary>
    static void Narration()
    {
        NarPress phone = Press("phonePress", 6, 78, "phone1");
        // The phone starts disabled. hall's toEnablePress turns it on, and the gate's
        // toDisablePress later turns it off again.
        phone.disabled = true;
        phone.toFront = true;
        // hall's toDisablePress turns the locked press off, and the gate's toEnablePress brings it
        // back.
        NarPress locked = Press("lockedPress", -6, 83, "locked1");

        NarCol hall = Trigger("hallVoice", 0, 9, "hall1", "hall2");
        hall.special = Source(Obj("clock", -6, 0, 9), "clockChime", 1);
        hall.specialInd = 1;
        hall.music = new AudioClip("hallMusic", 60);
        hall.toAnimate = Obj("painting", -6, 2, 10).AddComponent<Animator>();
        hall.toAnimateTrigger = "Swing";
        // echoVoice is made inside the array. hall disables it and the gate's toEnable brings it
        // back.
        hall.toDisable = new[] { Trigger("echoVoice", 0, 14, "echo1") };
        NarCol late = Trigger("lateVoice", 0, 19, "late1");
        // lateVoice starts disabled and is only enabled through hall's toEnable, with delayEnable
        // set to 3.
        late.disabled = true;
        hall.toEnable = new[] { late };
        hall.delayEnable = 3;
        hall.toEnablePress = new[] { phone };
        hall.toDisablePress = new[] { locked };
        Trigger("rushVoice", 0, 24, "rush1").toFront = true;
        Trigger("hushVoice", 0, 29, "hush1").clear = true;

        NarCol front = Trigger("frontDoorTrigger", 0, 34, "doorCreak");
        front.door = Door("frontDoor", 36);
        // The door's own 8 by 4 by 1 solid box is handed to the trigger as openCollider.
        front.openCollider = Box(front.door, 8, 4, 1);
        NarCol back = Trigger("backDoorTrigger", 0, 41, "doorSlam");
        // The back door gets no openCollider.
        back.door = Door("backDoor", 42);

        // whisperEvent is laid out like a Trigger, with an 8 by 4 by 2 trigger box and a source
        // without a clip, but it carries NarrorateEvent instead of NarCol.
        GameObject whisper = Obj("whisperEvent", 0, 0, 48);
        Box(whisper, 8, 4, 2, true);
        Source(whisper);
        whisper.AddComponent<NarrorateEvent>().audioFiles = Lines("whisper1", "whisper2");
        GameObject nav = Obj("navEvent", 0, 0, 53);
        Box(nav, 8, 4, 2, true);
        // NavEv takes its clips in rows. Here there is one row, holding nav1 and nav2.
        nav.AddComponent<NavEv>().audioFiles = new[] { new NavEv.ClipRow { clips = Lines("nav1", "nav2") } };
    }

    static GameObject Door(string name, float z)
    {
        GameObject door = Obj(name, 0, 0, z);
        door.AddComponent<Animator>();
        // Every door shares a clip named doorSound, 1 s long.
        Source(door, "doorSound", 1);
        return door;
    }

    static GameObject Obj(string name, float x, float y, float z, Transform parent = null)
    {
        GameObject g = new GameObject(name);
        // The false argument keeps the coordinates local. A null parent makes them world
        // coordinates; under a parent they are relative to it and turned with it.
        g.transform.SetParent(parent, false);
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    static BoxCollider Box(GameObject g, float width, float height, float depth, bool trigger = false)
    {
        BoxCollider box = g.AddComponent<BoxCollider>();
        box.size = new Vector3(width, height, depth);
        // The centre is raised by half the height, so the box rests on the object's origin: a
        // height of 4 spans y 0 to 4 above the object.
        box.center = new Vector3(0, height / 2, 0);
        box.isTrigger = trigger;
        return box;
    }

    static AudioSource Source(GameObject g, string clip = null, float length = 2)
    {
        AudioSource source = g.AddComponent<AudioSource>();
        // With no name the source is left without a clip. The default length of 2 s applies only
        // when a name is given.
        if (clip != null) source.clip = new AudioClip(clip, length);
        return source;
    }

    /// <summary>
    /// Every clip made here is 2 s long.
    /// </summary>
    static AudioClip[] Lines(params string[] names) => names.Select(n => new AudioClip(n, 2)).ToArray();

    /// <summary>A NarCol across the corridor, its lists empty as the editor leaves them.</summary>
    static NarCol Trigger(string name, float x, float z, params string[] lines)
    {
        GameObject g = Obj(name, x, 0, z);
        // An 8-wide, 4-high trigger box that is 2 deep in z, standing on y 0.
        Box(g, 8, 4, 2, true);
        NarCol col = g.AddComponent<NarCol>();
        col.audioFiles = Lines(lines);
        // One empty array fills both fields through the chained assignment. Being empty, it has no
        // elements to share.
        col.toDisable = col.toEnable = new NarCol[0];
        col.toDisablePress = col.toEnablePress = new NarPress[0];
        return col;
    }

    /// <summary>A NarPress on a solid box that the E ray hits, its lists empty as the editor leaves them.</summary>
    static NarPress Press(string name, float x, float z, params string[] lines)
    {
        GameObject g = Obj(name, x, 0, z);
        // A solid 2 by 3 by 2 box, unlike Trigger's trigger box.
        Box(g, 2, 3, 2);
        NarPress press = g.AddComponent<NarPress>();
        press.audioFiles = Lines(lines);
        press.toDisable = press.toEnable = new NarCol[0];
        press.toDisablePress = press.toEnablePress = new NarPress[0];
        return press;
    }
}
