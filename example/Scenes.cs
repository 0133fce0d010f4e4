// The four scenes the scripts load by build index, built in code with the Inspector values the
// scripts read, as the Unity editor would hold them. Art is a blank placeholder: an Image with no sprite.
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The three arrays run in parallel and are indexed by part type 0 to 5. partTypes gives the
    /// prefab name prefix, categories the menu button and panel names, and variations the number of
    /// prefabs for each type. For example, type 2 gives prefabs gp0 to gp18, a "Gameplay" button
    /// and a "GameplayPanel".
    /// </summary>
    static readonly string[] partTypes = { "engine", "camera", "gp", "art", "theme", "extra" };
    static readonly string[] categories = { "Engines", "Cameras", "Gameplay", "Art", "Themes", "Extras" };
    static readonly int[] variations = { 3, 3, 19, 5, 6, 6 };
    /// <summary>
    /// The part buttons that start unlocked. Every other part button gets an UnlockPart whose
    /// lockString is its prefab name plus "lock".
    /// </summary>
    static readonly string[] startingParts = { "engine0", "camera1", "gp0", "gp7", "gp10", "art0", "theme0" };

    // GameGeneration's word lists: camText is shared by the engine and the camera of the same variation.
    static readonly string[] words =
    {
        "camText0: Super Mega", "camText1: Grand Ultra", "camText2: Neo Turbo",
        "artText0: Pixel Retro", "artText1: Toon Funny", "artText2: Cute Tiny", "artText3: Real Epic", "artText4: Zen Simple",
        "gpText0: Jump Run", "gpText1: Gun Shot", "gpText2: Shadow Sneak", "gpText3: Fight Combat", "gpText4: Survive Craft",
        "gpText5: Beat Dance", "gpText6: Castle Vania", "gpText7: Click Island", "gpText8: Story Choice", "gpText9: Quest Legends",
        "gpText10: Adventure Journey", "gpText11: Life Sim", "gpText12: Kart Speed", "gpText13: Football League", "gpText14: Command Conquer",
        "gpText15: Tactics Turns", "gpText16: Party Mini", "gpText17: Puzzle Blocks", "gpText18: Tycoon Manager",
        "themeText0: Dragons Magic", "themeText1: Space Robots", "themeText2: War Soldiers", "themeText3: Nightmare Zombies",
        "themeText4: Empire Nations", "themeText5: Ages History",
        "bonusText0: 2 II", "bonusText1: Origins Zero", "bonusText2: 2027 Official", "bonusText3: Online World",
        "bonusText4: Collection Trilogy", "bonusText5: Pocket Go",
    };

    // Each achievement's title, as UnlockManager gives it, and its clue.
    static readonly string[] achievements =
    {
        "The Beginning: Make your first game", "Game Dev Apprentice: Make 10 games", "Game Dev Titular: Make 20 games",
        "Game Dev Guru: Make 40 games", "The Hard Way: Use your own engine 10 times", "AA: Fill one slot of each type",
        "AAA: Fill every slot", "Mechanic: Unlock every part", "Enter The Matrix: Unlock every engine",
        "From Every Angle: Unlock every camera", "Game Master: Unlock every gameplay", "Golden Stylus: Unlock every art style",
        "Narrator: Unlock every theme", "One More Thing: Unlock every extra", "Gameplay Wizardry: Use two gameplays",
        "Theme Sorcery: Use two themes", "Extra Magic: Use three extras", "Not Even A Game: Start a machine with no engine or gameplay",
        "High Score: Make a game with no theme", "It's ART: Make a game with no art", "ASCII: Make a game with no camera",
        "Beyond The Limits: Go past the limit 10 times", "Zealot: Use one gameplay 10 times", "Inception: A puzzle collection, made with a famous engine",
        "Let's - A -Go: A pixel platformer on your own engine", "Half Life 3 Confirmed!: A sci-fi shooter in first person",
        "Snake: Sneak through war or space", "Hadouken!: A pixel fighting sequel", "~BaTtLe RoYaLe~: Shoot and survive online",
        "Sweat Sweat Revolution: Minimalist rhythm", "Hollow Game Dev: A horror metroidvania on a famous engine",
        "Monkey: Point and click through pixel history", "JASON!: A realistic interactive movie, third person",
        "Time Consuming: A fantasy RPG online", "Legacy: A fantasy adventure with no art", "Sul Sul!: A cartoon simulation from above",
        "Nitro Kit: A realistic racing sequel", "GOAL!: A realistic licensed sport", "Wololo: Historical real time strategy from above",
        "Age Of Hexagons: Cultural turn based strategy from above", "Tower Master: Two pixel platformers or parties",
        "Bloaty Head: A cartoon management from above", "Catch'em All!: An RPG collection from above", "Lord Developer: Get every other achievement",
    };

    /// <summary>
    /// Indexed as [type][variation] and filled by Register. The Workshop builder and the cheat
    /// default part read it, so Register has to run before any Workshop build.
    /// </summary>
    static GameObject[][] partPrefabs;
    /// <summary>
    /// Built once outside every scene and handed to UnlockManager as prefabs.
    /// </summary>
    static GameObject achievementNotification, partNotification;

    // Makes the prefabs, outside any scene, and registers the scenes under their build indexes.
    public static void Register()
    {
        // Makes a jagged array with rows of 3, 3, 19, 5, 6 and 6, so 42 part prefabs in all.
        partPrefabs = Enumerable.Range(0, 6).Select(t => Enumerable.Range(0, variations[t]).Select(v => Part(t, v)).ToArray()).ToArray();
        achievementNotification = Notification("AchievementNotification");
        partNotification = Notification("PartNotification");
        // These indexes are the ones the scripts load. Host loads index 0 first, so the main menu
        // is the opening scene.
        SceneManager.AddToBuild(0, "MainMenu", MainMenu);
        SceneManager.AddToBuild(1, "Workshop", Workshop);
        SceneManager.AddToBuild(2, "Achievements", Achievements);
        SceneManager.AddToBuild(3, "Tutorial", Tutorial);
    }

    /// <summary>
    /// Part(3, 4) makes "art4" with the Part tag. Its collider is 0.9 by 0.9, below the gridSize of
    /// 1. Its one detection child carries both a disabled SpriteRenderer, which Look reports as a
    /// marker once enabled, and the PartDetectionBehavior that PartBehavior is given.
    /// </summary>
    static GameObject Part(int type, int variation)
    {
        var part = new GameObject(partTypes[type] + variation) { tag = "Part" };
        var variables = part.AddComponent<PartVariables>();
        variables.partType = type;
        variables.parVariation = variation;
        part.AddComponent<BoxCollider>().size = new Vector3(0.9f, 0.9f, 0.1f);
        GameObject detection = Obj("detection", part);
        detection.AddComponent<SpriteRenderer>().enabled = false;
        var behavior = part.AddComponent<PartBehavior>();
        behavior.gridSize = 1;
        behavior.detectionObjects = new[] { detection.AddComponent<PartDetectionBehavior>() };
        return part;
    }

    /// <summary>
    /// AchievementSettings' textMesh points to a TextMeshPro on the same object.
    /// </summary>
    static GameObject Notification(string name)
    {
        var notification = new GameObject(name);
        notification.AddComponent<AchievementSettings>().textMesh = notification.AddComponent<TextMeshPro>();
        return notification;
    }

    /// <summary>
    /// The menu buttons call MainMenuScript's methods directly. The title is the only text given a
    /// value.
    /// </summary>
    static void MainMenu()
    {
        var menu = Obj("MainMenu", null).AddComponent<MainMenuScript>();
        Text("title", menu.gameObject, "Game Factory");
        Btn("Play", menu.gameObject, menu.Play);
        Btn("Exit", menu.gameObject, menu.Exit);
    }

    /// <summary>
    /// Only screenMain starts active, along with tutoMenuMain. The side menu and every other panel
    /// start inactive. Both menus have a "Next" button wired to NextTuto, so the click command
    /// presses whichever interactable one it finds first.
    /// </summary>
    static void Tutorial()
    {
        var tuto = Obj("Tutorial", null).AddComponent<TutorialScript>();
        GameObject root = tuto.gameObject;
        tuto.screenMain = Panel("screenMain", root, true);
        tuto.screenPos1 = Panel("screenPos1", root, false);
        tuto.screenPos2 = Panel("screenPos2", root, false);
        tuto.showMenu = Panel("showMenu", root, false);
        tuto.showGrid = Panel("showGrid", root, false);
        tuto.showStart = Panel("showStart", root, false);
        tuto.showAchievements = Panel("showAchievements", root, false);
        tuto.tutoMenuMain = Obj("tutoMenuMain", root);
        tuto.titleText = Text("titleText", tuto.tutoMenuMain);
        tuto.mainText = Text("mainText", tuto.tutoMenuMain);
        Btn("Next", tuto.tutoMenuMain, tuto.NextTuto);
        tuto.tutoMenuSide = Obj("tutoMenuSide", root, false);
        tuto.titleTextSide = Text("titleTextSide", tuto.tutoMenuSide);
        tuto.mainTextSide = Text("mainTextSide", tuto.tutoMenuSide);
        Btn("Next", tuto.tutoMenuSide, tuto.NextTuto);
    }

    /// <summary>
    /// Tags are set through Obj so that lookups by tag find these objects. Look, for one, finds
    /// GameGeneration through the LevelManager tag. The six LevelManager components are wired to
    /// one another and to the sound and UI objects here, and no lookup is used.
    /// </summary>
    static void Workshop()
    {
        var camera = Obj("Main Camera", null, true, "MainCamera").AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        var sound = Obj("SoundManager", null, true, "SoundManager").AddComponent<SoundManager>();
        sound.achievementSound = Obj("achievementSound", sound.gameObject).AddComponent<AudioSource>();
        sound.buildSound = Obj("buildSound", sound.gameObject).AddComponent<AudioSource>();
        sound.posSound = Obj("posSound", sound.gameObject).AddComponent<AudioSource>();

        GameObject level = Obj("LevelManager", null, true, "LevelManager");
        var spawn = level.AddComponent<PartSpawn>();
        var generation = level.AddComponent<GameGeneration>();
        var unlock = level.AddComponent<UnlockManager>();
        var track = level.AddComponent<TrackScript>();
        var manager = level.AddComponent<GameManager>();
        var cheat = level.AddComponent<CheatScript>();
        var ui = Obj("UI", null, true, "UI").AddComponent<UIManager>();

        spawn.track = track;
        spawn.unlockScript = unlock;
        (spawn.type0Max, spawn.type1Max, spawn.type2Max, spawn.type3Max, spawn.type4Max, spawn.type5Max) = (1, 1, 2, 1, 2, 3);
        generation.uiManager = ui;
        generation.unlockManager = unlock;
        generation.track = track;
        generation.sound = sound;
        // Each "field: a b" entry is split into a field name and words. Reflection then sets
        // GameGeneration's public field of that name to the word array, so "gpText1: Gun Shot"
        // sets gpText1 to {"Gun", "Shot"}. Each name must match a public field, or GetField
        // returns null and the SetValue call throws.
        foreach (string[] list in words.Select(w => w.Split(": ")))
            typeof(GameGeneration).GetField(list[0]).SetValue(generation, list[1].Split(' '));
        unlock.generationScript = generation;
        unlock.track = track;
        unlock.achievementNotificationPrefab = achievementNotification;
        unlock.partNotificationPrefab = partNotification;
        unlock.sound = sound;
        cheat.sceneCamera = camera;
        // The cheat's default part is engine0.
        cheat.defaultPart = partPrefabs[0][0];

        GameObject root = ui.gameObject;
        // The error message and the generation screen start inactive and wait for UIManager to
        // show them.
        ui.errorMessage = Obj("errorMessage", root, false);
        ui.errorText = Text("errorText", ui.errorMessage);
        ui.generationScreen = Obj("generationScreen", root, false);
        ui.gameName = Text("gameName", ui.generationScreen);
        ui.unlockedNamesText = Text("unlockedNamesText", ui.generationScreen);
        Btn("New machine", ui.generationScreen, manager.ResetScene);
        ui.uiPartMain = Obj("uiPartMain", root);
        // Each panel starts inactive, such as "EnginesPanel", and is opened through its category
        // button in uiPartMain. The lambdas capture panel and prefab, which are new variables on
        // every pass, so each button keeps its own panel and prefab rather than the values of the
        // last pass.
        for (int t = 0; t < 6; t++)
        {
            GameObject panel = Obj(categories[t] + "Panel", root, false);
            Btn(categories[t], ui.uiPartMain, () => ui.NextUIPart(panel));
            Btn("Back", panel, ui.BackButton);
            foreach (GameObject prefab in partPrefabs[t])
            {
                Button button = Btn(prefab.name, panel, () => spawn.SpawnPart(prefab));
                // For example, camera0 gets the lockString "camera0lock", while camera1 is a
                // starting part and gets none.
                if (!startingParts.Contains(prefab.name)) button.gameObject.AddComponent<UnlockPart>().lockString = prefab.name + "lock";
            }
        }
        // The quit and help menus start inactive, and their toggle buttons open and close them.
        ui.quitMenu = Obj("quitMenu", root, false);
        Text("quitText", ui.quitMenu, "Close the game?");
        Btn("Yes", ui.quitMenu, manager.CloseGame);
        Btn("No", ui.quitMenu, ui.QuitMenuToggle);
        ui.helpMenu = Obj("helpMenu", root, false);
        Text("helpText", ui.helpMenu, "Take parts from the menu, place them on the grid, then START MACHINE. Right click or Escape cancels a part.");
        Btn("Close", ui.helpMenu, ui.HelpMenuToggle);
        // These buttons sit directly under the UI root. Their names are what the click command
        // matches.
        Btn("Start", root, generation.GenerateGame);
        Btn("Reset", root, manager.ResetScene);
        Btn("Achievements", root, manager.AchievmentsScene);
        Btn("Help", root, ui.HelpMenuToggle);
        Btn("Quit", root, ui.QuitMenuToggle);
    }

    /// <summary>
    /// Numbering starts at 1, so the first title becomes achievement1, name1, clue1 and label1.
    /// "AA: Fill one slot of each type" is the sixth entry: its name text shows "AA", its clue is
    /// kept in clueString, and its clue text starts empty.
    /// </summary>
    static void Achievements()
    {
        GameObject root = Obj("Achievements", null);
        root.AddComponent<AchievementSceneScript>();
        var manager = root.AddComponent<GameManager>();
        for (int i = 1; i <= achievements.Length; i++)
        {
            // The split is on the first and only ": " in each entry, giving the title in entry[0]
            // and the clue in entry[1].
            string[] entry = achievements[i - 1].Split(": ");
            var unlock = Obj("achievement" + i, root).AddComponent<UnlockAchievement>();
            unlock.lockString = "achievement" + i;
            unlock.clueString = entry[1];
            unlock.nameText = Text("name" + i, unlock.gameObject, entry[0]);
            unlock.clueText = Text("clue" + i, unlock.gameObject);
            unlock.nameLabel = Obj("label" + i, unlock.gameObject).AddComponent<Image>();
        }
        // Back calls the GameManager added to this scene's root.
        Btn("Back", root, manager.MainScene);
    }

    /// <summary>
    /// A null parent leaves the object at the root. The active flag is applied after parenting, and
    /// the tag defaults to "Untagged".
    /// </summary>
    static GameObject Obj(string name, GameObject parent, bool active = true, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.SetParent(parent?.transform);
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// The Image makes every panel appear in Look's images line.
    /// </summary>
    static GameObject Panel(string name, GameObject parent, bool active)
    {
        GameObject panel = Obj(name, parent, active);
        panel.AddComponent<Image>();
        return panel;
    }

    static TextMeshProUGUI Text(string name, GameObject parent, string text = "")
    {
        var t = Obj(name, parent).AddComponent<TextMeshProUGUI>();
        t.text = text;
        return t;
    }

    /// <summary>
    /// The listener is the action the click command runs through onClick.Invoke.
    /// </summary>
    static Button Btn(string name, GameObject parent, Action onClick)
    {
        var button = Obj(name, parent).AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }
}
