// The host's part: builds in code what Unity loads from the scenes MAINMENU and Story_mode, with
// the Inspector values that the scripts imply. Art is missing: the background is a blank sprite.
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public const int GroundLayer = 8;

    public static void MainMenu()
    {
        Obj("MainMenu").AddComponent<MainMenu>();
        var options = Obj("Options");
        var music = options.AddComponent<AudioSource>();
        music.loop = true;
        music.clip = new AudioClip { name = "MenuMusic" };
        var slider = Obj("VolumeSlider", parent: options).AddComponent<Slider>();
        var changer = options.AddComponent<AudioChanger>();
        changer.slider = slider;
        slider.onValueChanged = value => changer.ChangeVolume();
        Obj("AudioManager").AddComponent<AudioManager>().sounds = new[] { "Shoot", "Hit", "Pickup" }
            .Select(n => new Sounds { name = n, clip = new AudioClip { name = n }, volume = 1, pitch = 1 }).ToArray();
    }

    public static void StoryMode()
    {
        var logicObject = Obj("GameLogic", tag: "GameLogic");
        var logic = logicObject.AddComponent<Logic>();
        var music = logicObject.AddComponent<AudioSource>();
        music.loop = true;
        music.clip = new AudioClip { name = "GameMusic" };

        var canvas = Obj("Canvas");
        Label("VICTORY", "VICTORY", canvas);
        Label("Score", "Score: 0", canvas).gameObject.AddComponent<UI_Score>();
        Label("TotalLives", "Total lives: 0", canvas).gameObject.AddComponent<UI_TotalLives>();
        var wave = Label("WaveCounter", "wave 1", canvas);
        wave.gameObject.AddComponent<WaveCounter>().waveCheckerText = wave;
        logic.firstFriendlyFireText = Label("FirstFriendlyFire", "Friendly fire! The first one is free.", canvas).gameObject;
        logic.firstFriendlyFireText.SetActive(false);
        logic.pauseMenu = Menu("PauseMenu", canvas);
        logic.pauseMenu.AddComponent<PauseMenu>();
        logic.buyMenu = Menu("Shop", canvas);
        (logic.addBulletButton, logic.addBulletCostText) = ShopItem("AddBullet", logic.buyMenu);
        (logic.addLifeButton, logic.addLifeCostText) = ShopItem("AddLife", logic.buyMenu);
        (logic.increaseSpeedtButton, logic.increaseSpeedCostText) = ShopItem("IncreaseSpeed", logic.buyMenu);
        (logic.increaseJumptButton, logic.increaseJumpCostText) = ShopItem("IncreaseJump", logic.buyMenu);
        (logic.increaseBulletSpeedButton, logic.increaseBulletSpeedCostText) = ShopItem("IncreaseBulletSpeed", logic.buyMenu);
        var countdown = Label("Countdown", "", logic.buyMenu);
        countdown.gameObject.AddComponent<CountDown>().countdownText = countdown;
        logic.optionyMenu = Menu("OptionsMenu", canvas);
        logic.deadMenu = Menu("DeadMenu", canvas);

        var pickUp = Obj("PickUp");
        pickUp.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        pickUp.AddComponent<PickUpDestroy>();
        Tmp<TextMeshPro>("Count", "5", pickUp, true);
        var trophy = Obj("Trophy");
        trophy.AddComponent<BoxCollider2D>();
        trophy.AddComponent<Trophy_pickup>();
        var standard = Enemy<ZombieStandard>("ZombieStandard", "Enemy", 2, new Vector2(1, 2), true, pickUp);
        var helmet = Enemy<ZombieHelmet>("ZombieHelmet", "Enemy", 1.5f, new Vector2(1, 2), true, pickUp);
        var helmetItself = Obj("Helmet", 0, 1.2f, helmet);
        helmetItself.AddComponent<Rigidbody2D>().simulated = false;
        helmetItself.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.4f);
        var mini = Enemy<ZombieMini>("ZombieMini", "Enemy", 0, new Vector2(0.6f, 0.6f), false, pickUp);
        mini.AddComponent<Rigidbody2D>().gravityScale = 10;
        var boss = Enemy<ZombieBoss>("ZombieBoss", "Boss", 0, new Vector2(2, 3), true, trophy);
        logic.enemyList = new List<GameObject> { standard, helmet, mini, boss };
        var bulletLeft = Bullet("BulletLeft", -15);
        var bulletRight = Bullet("BulletRight", 15);
        foreach (var prefab in new[] { pickUp, trophy, standard, helmet, mini, boss, bulletLeft, bulletRight }) Engine.Prefab(prefab);

        Obj("Main Camera", tag: "MainCamera").AddComponent<Camera>();
        var background = Obj("Background");
        background.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Blank", bounds = new Bounds { size = new Vector3(10, 5, 0) } };
        background.AddComponent<Resolution>();
        var ground = Obj("Ground", 0, -4);
        ground.layer = GroundLayer;
        ground.AddComponent<BoxCollider2D>().size = new Vector2(40, 2);
        Obj("EmptyObject");
        var bar = Obj("ProgressBar", parent: canvas).AddComponent<ProgressBar>();
        bar.mask = Obj("Mask", parent: bar.gameObject).AddComponent<Image>();
        bar.gameLogic = logic;
        bar.target = Obj("BossPosLeft", -5, -1.5f);
        foreach (var (side, x) in new[] { ("SpawnerLeft", -8f), ("SpawnerRight", 8f) })
            Obj(side, x, -2, tag: side).AddComponent<Spawner>().startWait = 3;
        Player("Player1", -2, logic, bulletLeft, bulletRight, canvas);
        var player2 = Player("Player2", 2, logic, bulletLeft, bulletRight, canvas);
        (player2.vänster, player2.höger, player2.hoppa, player2.fireButton) = ("a", "d", "w", "space");
    }

    static PlayerManager Player(string name, float x, Logic logic, GameObject bulletLeft, GameObject bulletRight, GameObject canvas)
    {
        var g = Obj(name, x, -2.5f, tag: "Player");
        g.AddComponent<Rigidbody2D>().gravityScale = 10;
        g.AddComponent<BoxCollider2D>();
        var player = g.AddComponent<PlayerManager>();
        Obj("FirePosRight", 0.8f, 0, g);
        Obj("FirePosLeft", -0.8f, 0, g);
        player.groundCheckPoint = Obj("GroundCheck", 0, -0.55f, g).transform;
        player.groundCheckRadius = 0.2f;
        player.groundLayer = 1 << GroundLayer;
        Tmp<TextMeshPro>("ReloadText", "Reloading...", g, false);
        player.invincibleText = Tmp<TextMeshPro>("InvincibleText", "Invincible!", g, false);
        (player.speed, player.jumpForce, player.gameLogic) = (8, 33, logic);
        (player.bulletLeft, player.bulletRight) = (bulletLeft, bulletRight);
        string shortName = name.Replace("Player", "P");
        player.showAmmoText = Label(shortName + "Ammo", shortName + " Ammo: 3", canvas).gameObject.AddComponent<UI_ShowAmmo>();
        player.showAmmoText.player = player;
        return player;
    }

    static GameObject Enemy<T>(string name, string tag, float speed, Vector2 size, bool trigger, GameObject drop) where T : EnemyMain, new()
    {
        var g = Obj(name, tag: tag);
        var box = g.AddComponent<BoxCollider2D>();
        (box.size, box.isTrigger) = (size, trigger);
        var enemy = g.AddComponent<T>();
        enemy.enemyFollow = g.AddComponent<EnemyFollow>();
        enemy.enemyFollow.speed = speed;
        enemy.pickUp = drop;
        return g;
    }

    static GameObject Bullet(string name, float speed)
    {
        var g = Obj(name, tag: "Bullet");
        g.AddComponent<Rigidbody2D>().gravityScale = 0;
        var box = g.AddComponent<BoxCollider2D>();
        (box.size, box.isTrigger) = (new Vector2(0.2f, 0.2f), true);
        g.AddComponent<BulletCtrl>().speed = new Vector2(speed, 0);
        g.AddComponent<BulletDestroy>().delay = 1.5f;
        return g;
    }

    static (GameObject, TextMeshProUGUI) ShopItem(string name, GameObject shop)
    {
        var button = Obj(name + "Button", parent: shop);
        return (button, Tmp<TextMeshProUGUI>(name + "Cost", "", button, true));
    }

    static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    static GameObject Menu(string name, GameObject canvas)
    {
        var menu = Obj(name, parent: canvas);
        menu.SetActive(false);
        return menu;
    }

    static Text Label(string name, string words, GameObject parent)
    {
        var text = Obj(name, parent: parent).AddComponent<Text>();
        text.text = words;
        return text;
    }

    static T Tmp<T>(string name, string words, GameObject parent, bool enabled) where T : TMP_Text, new()
    {
        var text = Obj(name, parent: parent).AddComponent<T>();
        (text.text, text.enabled) = (words, enabled);
        return text;
    }
}
