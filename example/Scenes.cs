/*
 * Builds each scene in code when the engine loads it. Register maps build indices to builder
 * methods. Each builder creates a Scene helper, adds the scripts one by one (each on its own
 * object), and calls Wire to fill their empty public fields. After that it hides the objects that
 * start closed and sets the few numbers a scene file would hold. The order inside a builder
 * matters. Fields that Wire creates exist only after Wire, so hiding, reparenting and adding
 * Rigidbodies come after it. Fields set before Wire are left alone by it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The scenes, made in code as Unity would load them from the scene files: the scripts in the order
/// their Awake needs, fields wired by one rule, and the few inspector numbers.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// A null consent or connectivity URL keeps the script's own link, while the ad selector always
    /// takes AdSelectorUrl, even when null.
    /// </summary>
    public static string ConsentUrl;
    public static string AdSelectorUrl;
    public static string ConnectivityUrl;

    /// <summary>
    /// Keys take the form "Type.field". Only the arrays listed here are filled, and any other null
    /// array field stays null. For example, LevelSelection.button gets 29 objects named button0 to
    /// button28.
    /// </summary>
    static readonly Dictionary<string, int> arraySizes = new Dictionary<string, int>
    {
        { "LevelSelection.button", 29 },
        { "VehicleSelection.vehicles", 5 },
        { "LifeManager.cargo", 10 },
    };

    public static void Register()
    {
        Engine.RegisterScene(0, "Start", BuildStart);
        Engine.RegisterScene(1, "MainMenu", BuildMenu);
        for (int i = 2; i <= 5; i++)
        {
            // Build indices 2 to 5 become TruckLevel1 to TruckLevel4, all built by the same
            // method. For example, i = 2 gives "TruckLevel1".
            Engine.RegisterScene(i, "TruckLevel" + (i - 1), BuildTruckLevel);
        }
        Engine.RegisterScene(6, "CarLoading", BuildCarLoading);
    }

    static void BuildStart()
    {
        Scene s = new Scene();
        Consent consent = s.Add<Consent>();
        GoogleAnalyticsV4 analytics = s.Add<GoogleAnalyticsV4>();
        // Analytics shares the analytics script's object, so hiding that object hides both.
        s.Attach<Analytics>(analytics.gameObject);
        // These consent fields are filled before Wire, so Wire leaves them as they are.
        consent.dialogPanel = s.Inactive(new GameObject("dialogPanel"));
        consent.gav4 = s.Inactive(analytics.gameObject);
        consent.facebookactivator = s.Inactive(s.Add<FBActivator>().gameObject);
        AdManager ads = s.Add<AdManager>();
        consent.admanager = s.Inactive(ads.gameObject);
        consent.mainmenuloader = s.Inactive(s.Add<MainMenuLoader>().gameObject);
        AdSelector selector = s.Add<AdSelector>();
        s.Wire();
        // The link is a string, which Wire never touches. The ?? keeps the script's own value when
        // no URL was given.
        consent.jsonLink = ConsentUrl ?? consent.jsonLink;
        selector.webURL = AdSelectorUrl;
        ads.connectionLink = ConnectivityUrl ?? ads.connectionLink;
    }

    static void BuildMenu()
    {
        Scene s = new Scene();
        SoundManager sound = s.Add<SoundManager>();
        MainMenuMusicFade music = s.Add<MainMenuMusicFade>();
        MenuManager menu = s.Add<MenuManager>();
        s.Add<AnimationManager>();
        VehicleSelection vehicles = s.Add<VehicleSelection>();
        s.Add<LevelSelection>();
        LevelLoader loader = s.Add<LevelLoader>();
        KeyGeneratorManager keys = s.Add<KeyGeneratorManager>();
        SettingsMenu settings = s.Add<SettingsMenu>();
        RewardAdManager reward = s.Add<RewardAdManager>();
        RateDialog rate = s.Add<RateDialog>();
        SocialSubscription social = s.Add<SocialSubscription>();
        s.Add<Cookies>();
        s.Add<InfoDialogManager>();
        s.Add<ResolutionPicker>();
        s.Add<SoundManagerInterface>();
        s.Add<MouseRotateObject>();
        s.Add<Rotator>();
        s.Wire();
        // This runs after Wire because these fields are null until Wire makes them. Inactive on a
        // null field would fail.
        s.Inactive(menu.exitPanel, menu.selectionVehicle, vehicles.noMoneyDialog, vehicles.driveCarDialog, loader.canvas, keys.bonusUnlockedDialog,
            keys.generiraniKey, settings.privacyPanel, reward.noAdToWatchDialog, rate.rateDialog, social.fbDialog, social.fbShareDialog, social.fbInviteDialog);

        // Fixed inspector numbers: vehicle prices, transport pay and ad rewards.
        vehicles.vehicle1Price = 500;
        vehicles.vehicle2Price = 1000;
        vehicles.vehicle3Price = 2000;
        vehicles.vehicle4Price = 3000;
        vehicles.vehicle5Price = 5000;
        vehicles.transportMoney0 = 100;
        vehicles.transportMoney1 = 150;
        vehicles.transportMoney2 = 200;
        vehicles.transportMoney3 = 250;
        vehicles.transportMoney4 = 300;
        vehicles.transportMoney5 = 400;
        reward.rewardMoney1 = 100;
        reward.rewardMoney2 = 200;
        reward.rewardMoney3 = 300;
        music.FadeDuration = 2f;
        sound.FadeDuration = 2f;
    }

    static void BuildTruckLevel()
    {
        Scene s = new Scene();
        s.Add<GameManager>();
        InGameCanvasManager canvas = s.Add<InGameCanvasManager>();
        LifeManager life = s.Add<LifeManager>();
        s.Add<Timer>();
        CargoActivator cargo = s.Add<CargoActivator>();
        s.Add<ObjectRelocation>();
        s.Add<OptimizationManager>();
        FadeInOutManager fade = s.Add<FadeInOutManager>();
        s.Add<ControlsDialogManager>();
        EasterEggManager eggs = s.Add<EasterEggManager>();
        s.Add<FinishManager>();
        PLayerToCarSwitcher switcher = s.Add<PLayerToCarSwitcher>();
        s.Add<ModelSwitcher>();
        s.Add<RCC_Camera>();
        s.Add<TriggerDetector>();
        s.Add<CargoCollisionDetector>();
        RCC_ChasisCamera chassis = s.Add<RCC_ChasisCamera>();
        s.Add<SoundManagerInterface>();
        s.Wire();
        // Reparenting and hiding come after Wire, which creates the canvas parts.
        EndScreen(s, canvas);
        s.Inactive(eggs.giftText, switcher.truckUI);
        Rewindable(life);
        // Rigidbodies go onto objects that Wire created for these fields.
        chassis.gameObject.AddComponent<Rigidbody>();
        switcher.truckController.gameObject.AddComponent<Rigidbody>();
        switcher.redCarController.gameObject.AddComponent<Rigidbody>();
        // All cargo variants and the race car start hidden.
        s.Inactive(cargo.Cargo0, cargo.Cargo0Static, cargo.Cargo1, cargo.Cargo1Static, cargo.Cargo2,
            cargo.Cargo2Static, cargo.Cargo3, cargo.Cargo3Static, cargo.Cargo4, cargo.Cargo4Static, cargo.raceCar);
        fade.fadeTime = 1f;
    }

    static void BuildCarLoading()
    {
        Scene s = new Scene();
        s.Add<GameManager>();
        InGameCanvasManager canvas = s.Add<InGameCanvasManager>();
        LifeManager life = s.Add<LifeManager>();
        s.Add<Timer>();
        s.Add<OptimizationManager>();
        FadeInOutManager fade = s.Add<FadeInOutManager>();
        s.Add<ControlsDialogManager>();
        ParkingManager parking = s.Add<ParkingManager>();
        s.Add<ParkingDetector>();
        s.Add<RCC_Camera>();
        s.Wire();
        EndScreen(s, canvas);

        // car1 to car3 are objects that Wire made. Each gets a car controller and a Rigidbody
        // here.
        foreach (GameObject car in new[] { parking.car1, parking.car2, parking.car3 })
        {
            car.AddComponent<RCC_CarControllerV3>();
            car.AddComponent<Rigidbody>();
        }
        Rewindable(life);
        fade.fadeTime = 1f;
    }

    /// <summary>
    /// The end screen's buttons and texts are children of finishCanvas, showing only with it; the
    /// loading image starts hidden.
    /// </summary>
    static void EndScreen(Scene s, InGameCanvasManager canvas)
    {
        foreach (Component part in new Component[] { canvas.nextLevelButton, canvas.resumeButton, canvas.rewardButtonCrash,
            canvas.rewardButtonFinish, canvas.rewardButtonFinishText1, canvas.rewardButtonTime, canvas.pauseText })
        {
            // SetParent keeps world positions, so each part keeps the distinct x that Make gave
            // it.
            part.transform.SetParent(canvas.finishCanvas.transform);
        }
        s.Inactive(canvas.loadingImage);
    }

    /// <summary>
    /// The Rigidbodies that LifeManager's rewind reads, on its truck and cargo.
    /// </summary>
    static void Rewindable(LifeManager life)
    {
        // cargo holds the ten objects sized in arraySizes.
        life.truck.AddComponent<Rigidbody>();
        foreach (GameObject c in life.cargo)
        {
            c.AddComponent<Rigidbody>();
        }
    }

    /// <summary>
    /// One scene's scripts, each on an object of its own named after it.
    /// </summary>
    sealed class Scene
    {
        readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        /// <summary>
        /// A snapshot taken when the Scene is created, before any Add. It holds the behaviours the
        /// engine still has from before this build, and Make may hand them out.
        /// </summary>
        readonly List<MonoBehaviour> kept = Engine.Components().OfType<MonoBehaviour>().ToList();
        /// <summary>
        /// Counts objects made by Make, so they stand at x = 1, 2, 3 and so on, and no two share a
        /// place.
        /// </summary>
        int made;

        /// <summary>
        /// The object is named after the script's class, such as "Timer", which the Host's commands
        /// look up.
        /// </summary>
        public T Add<T>() where T : MonoBehaviour => Attach<T>(new GameObject(typeof(T).Name));

        public T Attach<T>(GameObject holder) where T : MonoBehaviour
        {
            T script = holder.AddComponent<T>();
            scripts.Add(script);
            return script;
        }

        public GameObject Inactive(GameObject g)
        {
            g.SetActive(false);
            return g;
        }

        /// <summary>
        /// What a script only opens starts hidden, as the scene file holds it.
        /// </summary>
        public void Inactive(params UnityEngine.Object[] parts)
        {
            foreach (UnityEngine.Object part in parts)
            {
                (part as GameObject ?? ((Component)part).gameObject).SetActive(false);
            }
        }

        /// <summary>
        /// A null public field of a script's type gets this scene's script, or a kept one; one of
        /// another engine or plug-in type gets a new active object named after the field, a child
        /// of the script's object (kept with it), standing at its own place and holding that
        /// component (an asset gets a blank placeholder); an array gets the size the scripts index.
        /// </summary>
        public void Wire()
        {
            foreach (MonoBehaviour script in scripts.ToArray())
            {
                // Only public instance fields are wired; private fields are never filled.
                foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    // Fields already set, by a builder or an initialiser, keep their values.
                    if (f.GetValue(script) != null)
                    {
                        continue;
                    }
                    // Arrays missing from arraySizes fail the next test as well, since an array
                    // type is not an engine object, so they stay null.
                    if (f.FieldType.IsArray && arraySizes.TryGetValue(script.GetType().Name + "." + f.Name, out int size))
                    {
                        Array items = Array.CreateInstance(f.FieldType.GetElementType(), size);
                        for (int i = 0; i < size; i++)
                        {
                            // Elements are named after the field plus their index, such as cargo0
                            // to cargo9. An element of a script type gets the same script every
                            // time.
                            items.SetValue(Make(f.FieldType.GetElementType(), f.Name + i, script), i);
                        }
                        f.SetValue(script, items);
                    }
                    else if (typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType))
                    {
                        f.SetValue(script, Make(f.FieldType, f.Name, script));
                    }
                }
            }
        }

        UnityEngine.Object Make(Type type, string name, MonoBehaviour owner)
        {
            // This scene's scripts are searched before the kept ones. The first instance of the
            // type wins, and subclasses count.
            foreach (MonoBehaviour script in scripts.Concat(kept))
            {
                if (type.IsInstanceOfType(script))
                {
                    return script;
                }
            }
            if (!typeof(GameObject).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type))
            {
                // An asset type such as a clip gets a fresh blank instance named after the field.
                UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
                asset.name = name;
                return asset;
            }
            GameObject g = new GameObject(name);
            g.transform.SetParent(owner.transform);
            // Set after SetParent, so this is a world position.
            g.transform.position = new Vector3(++made, 0f, 0f);
            if (type == typeof(GameObject))
            {
                return g;
            }
            // A script type that matched nothing is added here as a new component. It is not in
            // the scripts list, so its own fields are never wired.
            return type == typeof(Transform) ? g.transform : g.AddComponent(type);
        }
    }
}
