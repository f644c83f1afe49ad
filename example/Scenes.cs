// Builds each scene in code as the editor would have laid it out: objects named as the scripts
// look them up, public fields wired, art as blank placeholder textures.
using System.Reflection;
using UnityEngine;

public static class Scenes {

    /// <summary>
    /// A name's position is its scene number for Load and LoadLevel(int). FollowLoad maps
    /// LoadLevel(string) back through Array.IndexOf.
    /// </summary>
    public static readonly string[] names = { "Menu", "ParkingLevels", "Garage", "GameModes", "Game", "Scene5", "DriftLevels" };

    /// <summary>Builds scene number index; false for a scene that no script here needs (a level select).</summary>
    public static bool Build(int index) {
        // Scenes 1, 5 and 6 build nothing, so Load leaves them empty.
        if (index == 0) MenuScene();
        else if (index == 2) GarageScene();
        else if (index == 3) GameModesScene();
        else if (index == 4) GameScene(Player.mode);
        else return false;
        return true;
    }

    public static void MenuScene() {
        // Player sends messages in GameObject.all order, which is creation order. Menu therefore
        // gets Awake and Start before the language buttons made after it.
        Menu menu = Add<Menu>("Menu");
        menu.labels = Labels("MenuLabel", 7);
        menu.lang_panel = Obj("lang_panel", false);
        // tr and en switch the language from the menu; lang_tr and lang_en are the panel's buttons.
        menu.tr = Lang("tr", 1);
        menu.en = Lang("en", 2);
        // The panel's buttons are not wired into Menu. They are reached by name, as Program's
        // Click("lang_en") does.
        Lang("lang_tr", 1);
        Lang("lang_en", 2);
        Add<NewGameGoStore>("NewGame");
    }

    public static void GameModesScene() {
        GameModes modes = Add<GameModes>("GameModes");
        modes.labels = Labels("ModeLabel", 4);
        // GoMenu shares GameModes' object, so each SendMessage to it reaches both components.
        modes.gameObject.AddComponent<GoMenu>();
    }

    public static void GarageScene() {
        Garage garage = Add<Garage>("Garage");
        garage.labelStart = Label("labelStart");
        garage.labelRateGift = Label("labelRateGift");
        garage.labelRateGift.AddComponent<RateGift>();
        garage.tiresLock = Objs("TireLock", 2, true);
        garage.spoilerLock = Objs("SpoilerLock", 6, true);
        Label("LabelStars");
        Label("Tire2Lbl");
        Label("Tire3Lbl");
        // The labels run Spoiler2Lbl to Spoiler7Lbl, while the locks run SpoilerLock0 to
        // SpoilerLock5: six of each.
        for (int i = 2; i <= 7; i++) Label("Spoiler" + i + "Lbl");

        ModifiedSettings car = CarParts(Obj("GarageCar", true));
        for (int i = 0; i < 3; i++) {
            // The buttons are Tire1 to Tire3 with ids 0 to 2. Each holds the car's own three tire
            // arrays, so a selection switches the car's objects.
            SelectTire tire = Add<SelectTire>("Tire" + (i + 1));
            tire.tire_id = i;
            tire.tires1 = car.tires1;
            tire.tires2 = car.tires2;
            tire.tires3 = car.tires3;
        }
        // car.spoilers has eight entries, so this makes Spoiler1 to Spoiler8 with ids 0 to 7.
        for (int i = 0; i < car.spoilers.Length; i++) {
            SelectSpoiler spoiler = Add<SelectSpoiler>("Spoiler" + (i + 1));
            spoiler.spoiler_id = i;
            spoiler.spoilers = car.spoilers;
        }
        Color[] colors = { new Color(1f, 1f, 1f, 1f), new Color(1f, 0f, 0f, 1f), new Color(0f, 0f, 1f, 1f),
                           new Color(0f, 1f, 0f, 1f), new Color(1f, 1f, 0f, 1f), new Color(0f, 0f, 0f, 1f) };
        // The buttons are Color1 to Color6 with color_id 0 to 5, which indexes
        // Garage.requiredColors. Color2 is red.
        for (int i = 0; i < colors.Length; i++) {
            SelectColor color = Add<SelectColor>("Color" + (i + 1));
            color.color_id = i;
            color.color = colors[i];
        }
    }

    /// <summary>The game (scene 4) in a mode (1 parking, 2 drift, 3 free drift), for GameControlsNew.current_level.</summary>
    public static void GameScene(int mode) {
        // The chosen car is switched on and renamed "Car" by GameControlsNew.Awake.
        GameObject car = Obj("Car1", false);
        car.AddComponent<Rigidbody>();
        car.transform.position = new Vector3(0f, 0.5f, 0f);
        CarControlNew drive = car.AddComponent<CarControlNew>();
        // AddComponent fills only GUIStyle fields, so texture fields need Blank.
        Blank(drive);
        string[] wheelNames = { "FrontWheel1", "FrontWheel2", "RearWheel1", "RearWheel2" };
        WheelCollider[] wheels = new WheelCollider[4];
        for (int i = 0; i < 4; i++) wheels[i] = Add<WheelCollider>(wheelNames[i]);
        drive.frontWheel1 = wheels[0];
        drive.frontWheel2 = wheels[1];
        drive.rearWheel1 = wheels[2];
        drive.rearWheel2 = wheels[3];
        drive.frontW1 = wheels[0].gameObject;
        drive.frontW2 = wheels[1].gameObject;
        drive.backW1 = wheels[2].gameObject;
        drive.backW2 = wheels[3].gameObject;

        // skidVal is shared by SkidControl and Damages. In mode 1 no SkidControl writes it, so its
        // position stays at the default Vector3.
        GameObject skidVal = Obj("skidVal", true);
        if (mode != 1) {
            // Ahead of Damages, so that Damages scores this frame's slip.
            SkidControl skid = car.AddComponent<SkidControl>();
            skid.rearWheel1 = wheels[2];
            skid.rearWheel2 = wheels[3];
            skid.skidVal = skidVal;
        }
        Damages damages = car.AddComponent<Damages>();
        damages.damage_width = 100f;
        damages.damage_height = 20f;
        damages.skidVal = skidVal;
        // CarParts adds BBody, which SelectColor and Program find by name.
        CarParts(car);

        // Car1 is inactive, so the first Awake pass skips it. Wake repeats each pass until nothing
        // new is sent, so once GameControlsNew.Awake switches the car on, its components get Awake
        // in the same load.
        GameControlsNew controls = Add<GameControlsNew>("GameControls");
        controls.game_mode = mode;
        controls.cars = new[] { car };
        controls.btn_width = 60f;
        controls.btn_height = 60f;
        controls.arrow = Obj("arrow", true);
        controls.park = Obj("park", true);
        controls.park.transform.position = new Vector3(10f, 0f, 30f);
        // The trigger is a bare Collider at the park spot. Program sends OnTriggerEnter with it by
        // hand.
        Add<Collider>("finish_trigger").transform.position = controls.park.transform.position;

        Add<SteeringWheelControlNew>("SteeringWheel");

        EndGame end = Add<EndGame>("EndGame");
        end.eg_bg_width = 500f;
        end.eg_bg_height = 300f;
        end.star_width = 200f;
        end.star_height = 60f;
        end.btn_width = 80f;
        end.btn_height = 80f;
        end.eg_text_width = 300f;
        end.eg_text_height = 60f;

        if (mode == 2) {
            LevelControlMode2 layout = Add<LevelControlMode2>("LevelControl");
            layout.barriar = Prefab("prop_barrier");
            layout.item2 = Prefab("x2");
            // The Collider lets Program take one from Find("x2"). Instantiate clones every
            // component but the Transform, so copies carry it too.
            layout.item2.AddComponent<Collider>();
        }
    }

    /// <summary>The car's tire sets, spoilers and body, all off until ModifiedSettings switches the saved ones on.</summary>
    static ModifiedSettings CarParts(GameObject car) {
        // This makes twelve tire objects and eight spoilers, all inactive. BBody gets one
        // Material.
        ModifiedSettings parts = car.AddComponent<ModifiedSettings>();
        parts.tires1 = Objs("tires1_", 4, false);
        parts.tires2 = Objs("tires2_", 4, false);
        parts.tires3 = Objs("tires3_", 4, false);
        parts.spoilers = Objs("spoiler_", 8, false);
        Add<Renderer>("BBody");
        return parts;
    }

    static GameObject Obj(string name, bool active) {
        // The constructor already puts the object in GameObject.all. SetActive decides only
        // whether Find and Player's messages reach it.
        GameObject go = new GameObject(name);
        go.SetActive(active);
        return go;
    }

    static GameObject[] Objs(string prefix, int count, bool active) {
        GameObject[] objects = new GameObject[count];
        // For example, Objs("tires1_", 4, false) makes tires1_0 to tires1_3.
        for (int i = 0; i < count; i++) objects[i] = Obj(prefix + i, active);
        return objects;
    }

    static GameObject[] Labels(string prefix, int count) {
        GameObject[] labels = new GameObject[count];
        for (int i = 0; i < count; i++) labels[i] = Label(prefix + i);
        return labels;
    }

    static GameObject Label(string name) {
        return Add<UILabel>(name).gameObject;
    }

    static GameObject Lang(string name, int lang) {
        SelectLang button = Add<SelectLang>(name);
        button.lang_id = lang;
        return button.gameObject;
    }

    static T Add<T>(string name) where T : Component, new() {
        // Each component gets a new object of its own, named as the scripts look it up, with its
        // Texture2D fields filled.
        T component = new GameObject(name).AddComponent<T>();
        Blank(component);
        return component;
    }

    /// <summary>A prefab: an object kept out of the scene, for Instantiate to copy.</summary>
    static GameObject Prefab(string name) {
        GameObject prefab = new GameObject(name);
        // The constructor listed it. Removing it keeps it from Find, Update and OnGUI, while
        // Instantiate can still copy it.
        GameObject.all.Remove(prefab);
        return prefab;
    }

    /// <summary>Blank placeholder art: each texture field gets a texture named after it.</summary>
    static void Blank(Component component) {
        // Only public fields of exactly Texture2D are filled. The texture's name lets DrawTexture
        // report it, and that is what At and Textures match, as with "pGasTexture".
        foreach (FieldInfo f in component.GetType().GetFields()) {
            if (f.FieldType == typeof(Texture2D)) f.SetValue(component, new Texture2D(1, 1) { name = f.Name });
        }
    }
}
