/*
 * Builds each scene's objects in code for the engine. Register maps every scene name to a builder
 * method. Obj creates an object under an optional parent, and Label adds a localized Text whose
 * object name and starting text are its key. Button puts a Button and a ButtonClickSender on such
 * a label. Dialog creates a hidden object and stores it in a dialogs array at its DialogsID slot.
 * Inspector references such as sound clips, toggle marks, win texts and tile prefabs are assigned
 * right after their objects are made.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The three scenes as the engine would load them: their objects, created in the scene's order,
/// with their inspector values. No art: clips are blank and tiles are bare objects.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Only the builder methods are registered here and none of them runs, so no scene object
        // exists until a scene is loaded.
        Engine.RegisterScene("StartScene", BuildStart);
        Engine.RegisterScene("HelpScene", BuildHelp);
        Engine.RegisterScene("PlayScene", BuildPlay);
    }

    static GameObject Obj(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        // An object without a parent stays at the scene root.
        if (parent != null)
            go.transform.SetParent(parent.transform);
        return go;
    }

    // A text that LocalizationText swaps for the value of its key.
    static Text Label(GameObject parent, string key)
    {
        Text text = Obj(key, parent).AddComponent<Text>();
        text.text = key;
        text.gameObject.AddComponent<LocalizationText>();
        return text;
    }

    static GameObject Button(GameObject parent, string name, UnityAction onClick)
    {
        // The button's object is its label, so its name is the word Program.Command matches, and
        // its Text is the caption Screen prints.
        GameObject go = Label(parent, name).gameObject;
        go.AddComponent<Button>().onClick.AddListener(onClick);
        // Added after the Button because its Awake fetches the Button with GetComponent.
        go.AddComponent<ButtonClickSender>();
        return go;
    }

    static GameObject Dialog(GameObject[] dialogs, DialogsID id)
    {
        // The dialog is named after its id, and that name is what Screen lists under dialogs.
        GameObject dialog = Obj(id.ToString());
        dialog.SetActive(false);
        // The array needs a slot for each DialogsID value. HideAll skips the slots a scene never
        // fills, which stay null.
        dialogs[(int)id] = dialog;
        return dialog;
    }

    /// <summary>
    /// The marks are assigned only after AddComponent. Because the dialog starts inactive,
    /// SettingsDialog.OnEnable, which reads them, has not run yet.
    /// </summary>
    static void Settings(GameObject[] dialogs, UnityAction onClose)
    {
        GameObject dialog = Dialog(dialogs, DialogsID.settings);
        SettingsDialog settings = dialog.AddComponent<SettingsDialog>();
        Label(dialog, "settings");
        // The toggles call SettingsDialog directly; only close goes to the caller's handler.
        Button(dialog, "sound", settings.OnSoundButton);
        settings.soundOn = Label(dialog, "soundOn").gameObject;
        Button(dialog, "music", settings.OnMusicButton);
        settings.musicOn = Label(dialog, "musicOn").gameObject;
        Button(dialog, "close", onClose);
    }

    static void Shop(GameObject[] dialogs, UnityAction onClose)
    {
        GameObject dialog = Dialog(dialogs, DialogsID.shop);
        Label(dialog, "shop");
        // Five prices with indx 0 to 4, one for each pack InAppBilling prices.
        for (int i = 0; i < 5; i++)
        {
            GameObject price = Obj("price" + i, dialog);
            price.AddComponent<Text>();
            price.AddComponent<ShopPrice>().indx = i;
        }
        Button(dialog, "close", onClose);
    }

    /// <summary>
    /// Builds the best-score caption and MaxScoreView at the root. Both StartScene and PlayScene
    /// call it.
    /// </summary>
    static void MaxScore()
    {
        Label(null, "best");
        GameObject best = Obj("MaxScoreView");
        best.AddComponent<Text>();
        best.AddComponent<MaxScoreView>();
    }

    static void BuildStart()
    {
        Obj("Localizator").AddComponent<Localizator>();
        GameObject sounds = Obj("SoundManager");
        SoundManager soundManager = sounds.AddComponent<SoundManager>();
        // music and sound are separate AudioSources on one object; Screen reads music.isPlaying.
        soundManager.music = sounds.AddComponent<AudioSource>();
        soundManager.sound = sounds.AddComponent<AudioSource>();
        // Every public AudioClip field of SoundManager gets a blank clip named after the field, so
        // calls such as PlaySound(SoundManager.instance.dialogShow) get a non-null clip.
        foreach (FieldInfo field in typeof(SoundManager).GetFields())
        {
            if (field.FieldType == typeof(AudioClip))
                field.SetValue(soundManager, new AudioClip { name = field.Name });
        }
        Obj("InAppBilling").AddComponent<InAppBilling>();
        StartGUI gui = Obj("StartGUI").AddComponent<StartGUI>();
        DialogController dialogController = Obj("DialogController").AddComponent<DialogController>();
        // Six slots, one per DialogsID; StartScene fills only settings and shop.
        GameObject[] dialogs = dialogController.dialogs = new GameObject[6];
        Settings(dialogs, dialogController.HideAll);
        Shop(dialogs, dialogController.HideAll);
        Obj("adMobADS").AddComponent<adMobADS>();
        ShareAndRate share = Obj("ShareAndRate").AddComponent<ShareAndRate>();
        MaxScore();
        // These root buttons are the console's commands. The "settings" and "shop" labels inside
        // the dialogs share these names but are not Buttons, so Command never finds them.
        Button(null, "play", gui.OnPlayButton);
        Button(null, "settings", gui.OnSettingsButton);
        Button(null, "shop", gui.OnShopButton);
        Button(null, "share", share.OnAndroidTextSharingClick);
        Button(null, "review", share.OnRevew);
        Button(null, "rate", share.RateUs);
    }

    static void BuildHelp()
    {
        // Screen reads the help step from the Animator's "state" integer on this object.
        GameObject finger = Obj("HelpFinger");
        finger.AddComponent<Animator>();
        finger.AddComponent<HelpFinger>();
        HelpGUI help = Obj("HelpGUI").AddComponent<HelpGUI>();
        Label(null, "help");
        // next is the help scene's only button; after the last step HelpGUI loads PlayScene.
        Button(null, "next", help.OnNextButton);
    }

    static void BuildPlay()
    {
        Obj("GameAI").AddComponent<GameAI>();
        Obj("RandomeTile").AddComponent<RandomeTile>();
        PoolManager pool = Obj("PoolManager").AddComponent<PoolManager>();
        // Six prefabs of types 0 to 5, each stored inactive; PoolManager.GetTile activates the
        // copies it hands out.
        pool.gametiles = new GameObject[6];
        for (int i = 0; i < pool.gametiles.Length; i++)
        {
            pool.gametiles[i] = Obj("tile" + i);
            pool.gametiles[i].SetActive(false);
            pool.gametiles[i].AddComponent<GameTile>().type = i;
        }
        Obj("GameController").AddComponent<GameController>();

        PlayGUI gui = Obj("PlayGUI").AddComponent<PlayGUI>();
        // Screen prints this mask's fillAmount as the stop countdown.
        gui.BoosterStopTimeMask = Obj("BoosterStopTimeMask").AddComponent<Image>();
        // helpDialog names the dialog that BoosterButton.ShowHelp opens for this booster.
        gui.stopBooster = Button(null, "stop", gui.OnBoosterStop).AddComponent<BoosterButton>();
        gui.stopBooster.helpDialog = DialogsID.helpStop;
        gui.trashBooster = Button(null, "trash", gui.OnBoosterTrash).AddComponent<BoosterButton>();
        gui.trashBooster.helpDialog = DialogsID.helpTrash;
        // hammer and pause get no BoosterButton and so have no help dialog.
        Button(null, "hammer", gui.OnBoosterHammer);
        Button(null, "pause", gui.OnPause);

        // PlayScene has its own DialogController, with a slot for each of the six dialogs.
        GameObject[] dialogs = Obj("DialogController").AddComponent<DialogController>().dialogs = new GameObject[6];
        GameObject pause = Dialog(dialogs, DialogsID.pause);
        Label(pause, "pause");
        // In this scene close goes through PlayGUI.OnDialogClose instead of HideAll.
        Button(pause, "close", gui.OnDialogClose);
        Button(pause, "restart", gui.OnRestartButton);
        Button(pause, "home", gui.OnHomeButton);
        Button(pause, "settings", gui.OnSettings);
        Button(pause, "shop", gui.OnShop);
        Settings(dialogs, gui.OnDialogClose);
        Shop(dialogs, gui.OnDialogClose);
        GameObject helpStop = Dialog(dialogs, DialogsID.helpStop);
        Label(helpStop, "helpStop");
        Button(helpStop, "close", gui.OnDialogClose);
        GameObject helpTrash = Dialog(dialogs, DialogsID.helpTrash);
        DialogTrash trash = helpTrash.AddComponent<DialogTrash>();
        // The trash animation starts disabled; DialogTrash.EnableAnimations switches it on.
        trash.animators = new Animator[] { Obj("trashAnimation", helpTrash).AddComponent<Animator>() };
        trash.animators[0].enabled = false;
        Label(helpTrash, "helpTrash");
        Button(helpTrash, "close", gui.OnDialogClose);

        // WinDialogBehaviour sits at the root, not inside the hidden win dialog, so its object
        // stays active.
        WinDialogBehaviour win = Obj("WinDialogBehaviour").AddComponent<WinDialogBehaviour>();
        GameObject winDialog = Dialog(dialogs, DialogsID.win);
        win.message = Obj("message", winDialog).AddComponent<Text>();
        Label(winDialog, "score");
        win.score = Obj("score", winDialog).AddComponent<Text>();
        Label(winDialog, "best");
        win.maxScore = Obj("maxScore", winDialog).AddComponent<Text>();
        Label(winDialog, "coins");
        win.coins = Obj("coins", winDialog).AddComponent<Text>();
        win.effect = Obj("effect", winDialog);
        // The effect starts hidden inside the win dialog.
        win.effect.SetActive(false);
        Button(winDialog, "restart", gui.OnRestartButton);
        // "restartHome" is the console word for restarting and returning home.
        Button(winDialog, "restartHome", gui.OnRestartAndHomeButton);

        MaxScore();
        Obj("Grid2d").AddComponent<Grid2d>();
    }
}
