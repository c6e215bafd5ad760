using System;
using System.Collections.Generic;
using System.Reflection;
using Ads;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game scene as Unity would load it, wired as the inspector would: a returning player
/// with the tutorial finished and minion 8 unlocked.
/// </summary>
public static class Scene
{
    public const int MinionCount = 12;

    public static void Build()
    {
        GameObject game = new GameObject("Game");
        GameObject canvas = new GameObject("Canvas");
        GameObject prefabs = Go("Prefabs", null, false);

        SoundManager sound = game.AddComponent<SoundManager>();
        sound.Source = game.AddComponent<AudioSource>();
        sound.Clips = Array.ConvertAll((Sounds[])Enum.GetValues(typeof(Sounds)), s => new AudioClip { name = s.ToString() });

        game.AddComponent<AnalyticsManager>();
        game.AddComponent<AdsManager>();
        game.AddComponent<InterstitialsManager>();
        game.AddComponent<Achievements>();
        game.AddComponent<DeactivateGOWithDelay>();
        game.AddComponent<LevelSystem>();
        game.AddComponent<MapSettings>().CrateScales = new List<float> { 1f, 0.9f, 0.8f };
        game.AddComponent<GameManager>().CoinsSec = 10;
        game.AddComponent<TutorialManager>().currentStep = TutorialStep.Finished;

        MinionsManager minions = game.AddComponent<MinionsManager>();
        minions.LastUnlockedMinion = 8;
        minions.Names = new List<string>();
        minions.Sprites = new List<Sprite>();
        minions.MinionPrefab = Add<Image>("Minion", prefabs).gameObject;
        Shop shop = game.AddComponent<Shop>();
        shop.MinionItemsLst = new List<ShopMinionItem>();
        for (int i = 0; i < MinionCount; i++)
        {
            minions.Names.Add("Minion " + i);
            minions.Sprites.Add(new Sprite { name = "Minion " + i });
            ShopMinionItem item = Add<ShopMinionItem>("Shop Item " + i, canvas);
            item.WatchGO = Go("Shop Item " + i + " Watch Offer", item.gameObject, false);
            shop.MinionItemsLst.Add(item);
        }

        Map map = game.AddComponent<Map>();
        map.Cells = new List<Cell>();
        GameObject board = Go("Board", canvas);
        for (int i = 1; i <= 9; i++)
        {
            map.Cells.Add(Add<Cell>("Cell " + i, board));
        }

        CratesManager crates = game.AddComponent<CratesManager>();
        crates.CratePrefab = Add<WatchToGetMinionCrate>("Crate", prefabs).gameObject;
        crates.FusionPrefab = Add<Animator>("Fusion Effect", prefabs).gameObject;

        MysteryBox mystery = game.AddComponent<MysteryBox>();
        mystery.MystebyBoxPrefab = Add<MysteryBoxCrate>("Mystery Box Crate", prefabs).gameObject;
        mystery.PanelGO = Panel("Mystery Panel", canvas);
        mystery.TitleText = Add<Text>("Mystery Title", mystery.PanelGO);
        mystery.TitleAnimator = mystery.TitleText.gameObject.AddComponent<Animator>();
        mystery.MinionNameText = Add<Text>("Mystery Minion Name", mystery.PanelGO);
        mystery.MinionImg = Add<Image>("Mystery Minion Image", mystery.PanelGO);
        mystery.UpgradeButtonGO = Add<Image>("Mystery Upgrade Button", mystery.PanelGO).gameObject;
        mystery.UpgradedSuccesfulGO = Go("Mystery Upgraded", mystery.PanelGO, false);
        mystery.WatchAdTextGO = Go("Mystery Watch Ad Text", mystery.PanelGO);
        mystery.CloseButtonGO = Go("Mystery Close Button", mystery.PanelGO);
        mystery.SherlockBtnSpr = new Sprite { name = "Sherlock Button" };
        mystery.SherlockBtnText = Go("Sherlock Text", mystery.UpgradeButtonGO, false);

        WatchToGetMinionFromShop watch = game.AddComponent<WatchToGetMinionFromShop>();
        watch.WatchCratePrefab = Add<WatchToGetMinionCrate>("Watch Crate", prefabs).gameObject;
        watch.SuccessPanel = Go("Free Minion Panel", canvas, false);
        watch.DescriptionText = Add<Text>("Free Minion Description", watch.SuccessPanel);
        watch.TitleAnimator = Add<Animator>("Free Minion Title", watch.SuccessPanel);
        watch.MinionImage = Add<Image>("Free Minion Image", watch.SuccessPanel);
        watch.MinionImage.gameObject.AddComponent<Animator>();

        WelcomeBack welcome = game.AddComponent<WelcomeBack>();
        game.AddComponent<WelcomeBackABTestEarnings>();
        welcome.Panel = Panel("Welcome Back Panel", canvas);
        welcome.WatchToDoubleText = Add<Text>("Welcome Back Watch Amount", welcome.Panel);
        welcome.CloseButton = Go("Welcome Back Close Button", welcome.Panel);
        welcome.TitleAnimator = Add<Animator>("Welcome Back Title", welcome.Panel);
        welcome.DescriptionText = Add<Text>("Welcome Back Description", welcome.Panel);
        welcome.DoubleTripleText1 = Add<Text>("Welcome Back Multiplier", welcome.Panel);
        welcome.EarnedAmountText = Add<Text>("Welcome Back Earned", canvas);
        welcome.DoubledPanel = Go("Welcome Back Doubled Panel", canvas, false);
        welcome.DoubledTitleText = Add<Text>("Doubled Title", welcome.DoubledPanel);
        welcome.DoubledTitleAnimator = welcome.DoubledTitleText.gameObject.AddComponent<Animator>();
        welcome.DoubleTripleText2 = Add<Text>("Doubled Multiplier", welcome.DoubledPanel);
        RewardEffect reward = Add<RewardEffect>("Reward Effect", canvas);
        reward.Coin = Go("Reward Coin", reward.gameObject, false);
        typeof(WelcomeBack).GetField("rewardEffect", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(welcome, reward);
    }

    static GameObject Go(string name, GameObject parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform);
        }
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, GameObject parent) where T : Component, new()
    {
        return Go(name, parent).AddComponent<T>();
    }

    /// <summary>A hidden panel with its open/close animator on itself.</summary>
    static GameObject Panel(string name, GameObject parent)
    {
        GameObject panel = Go(name, parent, false);
        panel.AddComponent<Animator>();
        return panel;
    }
}
