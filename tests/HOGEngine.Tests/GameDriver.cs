using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GorgonLibrary;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HOGEngine.Tests
{
    /// <summary>
    /// Runs the game's own window in the test process, from the run folder beside the tests, with
    /// a fresh application-data folder for its profiles and saves. Clicks and keys go through the
    /// form's own events, as the player's do.
    /// </summary>
    sealed class GameDriver : IDisposable
    {
        public readonly Form1 Form;
        public readonly string AppData;

        /// <summary>Leaves the application-data folder for a later start of the game.</summary>
        public bool KeepAppData;

        public GameDriver(string appData = null)
        {
            AppData = appData ?? Path.Combine(Path.GetTempPath(), "hog-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(AppData);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", AppData);
            Environment.CurrentDirectory = RunFolder;
            Form = new Form1();
            Form.Show();
            Frames(2);
        }

        public static string RunFolder
        {
            get { return Path.GetDirectoryName(typeof(GameDriver).Assembly.Location); }
        }

        /// <summary>The folder the game keeps its profiles and saves in.</summary>
        public string SaveFolder
        {
            get { return Directory.GetDirectories(AppData)[0]; }
        }

        public cMainMenu Menu
        {
            get { return (cMainMenu)Field(Form, "myMenu"); }
        }

        public static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>Runs the window's frames until done() holds, failing after the given time.</summary>
        public void Wait(Func<bool> done, double seconds = 20)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out waiting for the game");
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        void Raise(string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Form, new object[] { e });
        }

        /// <summary>A point of the game's 1280x768 screen in the window, which may fill the display.</summary>
        Point ToWindow(int x, int y)
        {
            return new Point(x * Form.ClientSize.Width / 1280, y * Form.ClientSize.Height / 768);
        }

        public void Move(int x, int y, MouseButtons buttons = MouseButtons.None)
        {
            Point point = ToWindow(x, y);
            Raise("OnMouseMove", new MouseEventArgs(buttons, 0, point.X, point.Y, 0));
        }

        public void Click(int x, int y)
        {
            Move(x, y);
            Point point = ToWindow(x, y);
            Raise("OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0));
            Frames(2);
        }

        public void Key(Keys key)
        {
            Raise("OnKeyDown", new KeyEventArgs(key));
        }

        public void Type(string letters)
        {
            foreach (char letter in letters)
            {
                Key(letter == ' ' ? Keys.Space : (Keys)char.ToUpperInvariant(letter));
            }
        }

        /// <summary>Skips the logos, which the start test watches, and lands where they lead.</summary>
        public void SkipLogos()
        {
            Menu.menuState = "titlescreen2";
            Wait(() => Menu.menuState != "titlescreen2");
        }

        /// <summary>Creates a profile on the new-profile screen, as a player types it.</summary>
        public void CreateProfile(string name)
        {
            Assert.Equal("newprofile", Menu.menuState);
            Type(name);
            Key(Keys.Return);
            Assert.Equal("mainmenu", Menu.menuState);
        }

        public cGameFlow Flow
        {
            get { return cGlobals.myGameFlow; }
        }

        public cScene Scene
        {
            get { return Flow.myScene[Flow.gameSceneID]; }
        }

        /// <summary>Makes a profile and starts a new game from the main menu, up to its first scene.</summary>
        public void NewGame(string profile = "TESTER")
        {
            SkipLogos();
            CreateProfile(profile);
            Click(1000, 350);
            Wait(() => Flow.gameState == "ingame" && Flow.inLoading == 0);
        }

        /// <summary>Pages through the story and the tutorial messages with clicks.</summary>
        public void SkipStory()
        {
            while (Flow.inStory != 0 || cGlobals.myGameUI.isTutorialShown == 1)
            {
                Click(640, 300);
            }
        }

        /// <summary>Starts a new game past its story, with the front door open, in the hallway.</summary>
        public void EnterTheHouse()
        {
            NewGame();
            SkipStory();
            Flow.amysHouseFrontDoorIsOpen = 1;
            Go(1);
        }

        /// <summary>Clicks the middle of the current scene's hotspot that leads to the given scene.</summary>
        public void Go(int scene)
        {
            foreach (cHotspot hotspot in Scene.hotspot)
            {
                if (hotspot.sceneGoTo == scene)
                {
                    Click((hotspot.rect[0] + hotspot.rect[2]) / 2, (hotspot.rect[1] + hotspot.rect[5]) / 2);
                    return;
                }
            }
            Assert.Fail("no hotspot to scene " + scene);
        }

        /// <summary>Picks the named item from the inventory bar.</summary>
        public void Select(string item)
        {
            Frames(2);
            foreach (cInventoryIcon icon in Flow.myIcon)
            {
                if (icon.name == item && icon.slotNumberOnScreen != 0)
                {
                    Click(407 + 107 * (icon.slotNumberOnScreen - 1) + 40, 715);
                    Assert.Equal(item, cGlobals.mouseSelection);
                    return;
                }
            }
            Assert.Fail(item + " is not in the inventory bar");
        }

        public bool Holds(int icon)
        {
            return Flow.myIcon[icon].slotNumberInInvetory != 0;
        }

        public void ClickObject(cHO item)
        {
            Click(item.PosX + (int)item.Spr.Width / 2, item.PosY + (int)item.Spr.Height / 2);
        }

        /// <summary>Finds every listed object of the current search, then waits for it to end.</summary>
        public void FindAll()
        {
            Assert.Equal("inhoscene", Flow.gameState);
            cScene search = Scene;
            foreach (cHO item in search.hObject)
            {
                if (item.isHO == 1 && item.isVisible == 1)
                {
                    ClickObject(item);
                }
            }
            Wait(() => search.isDone == 1);
        }

        /// <summary>Clicks the OK button of the message box that is up.</summary>
        public void Ok()
        {
            Vector2D ok = cGlobals.myGameUI.isMessageShown == 1 ? cGlobals.myGameUI.posOKClear : cGlobals.myGameUI.posOKFound;
            Click((int)ok.X + 40, (int)ok.Y + 19);
        }

        /// <summary>Pages through the dialog that is open.</summary>
        public void CloseDialog()
        {
            while (Flow.inDialog != 0)
            {
                Click(640, 300);
            }
        }

        /// <summary>
        /// Starts a new game and leaves the chapter before the given one through the map button,
        /// with the items the earlier chapters leave in the inventory.
        /// </summary>
        public void StartChapter(int chapter, params int[] items)
        {
            NewGame();
            SkipStory();
            for (int icon = 0; icon < Flow.myIcon.Length; icon++)
            {
                Flow.removeObjectFromInventory(icon);
            }
            foreach (int icon in items)
            {
                Flow.addObjectInInventory(icon);
            }
            string done = "objLevel" + (chapter - 1);
            foreach (FieldInfo field in typeof(cGameFlow).GetFields())
            {
                if (field.Name.StartsWith(done) && !char.IsDigit(field.Name[done.Length]))
                {
                    field.SetValue(Flow, 1);
                }
            }
            Flow.gameLevelID = chapter - 1;
            NextChapter();
        }

        /// <summary>Clicks the map button and waits until the next chapter is loaded and saved.</summary>
        public void NextChapter()
        {
            int chapter = Flow.gameLevelID + 1;
            Click(1220, 700);
            WaitForChapter(chapter);
        }

        public void WaitForChapter(int chapter)
        {
            string save = Path.Combine(SaveFolder, cGlobals.myProfile[cGlobals.currentProfile].saveGameFileName + ".SAVE");
            Wait(() =>
            {
                lock (cGlobals.mySaveGame)
                {
                    return File.Exists(save) && File.ReadAllText(save).Contains("<gameLevelID>" + chapter + "</gameLevelID>");
                }
            });
            Wait(() => Flow.gameLevelID == chapter && Flow.gameState != "menu");
            Frames(2);
        }

        /// <summary>Types the keypad's code and waits for the check.</summary>
        public void SolveHack(cHack hack, int nextScene)
        {
            int[][] keys = { new[] { 931, 570 }, new[] { 870, 512 }, new[] { 931, 512 }, new[] { 991, 512 }, new[] { 870, 455 }, new[] { 931, 455 }, new[] { 991, 455 }, new[] { 870, 399 }, new[] { 931, 399 }, new[] { 991, 399 } };
            foreach (int digit in (int[])Field(hack, "secretCode"))
            {
                Click(keys[digit][0], keys[digit][1]);
            }
            Wait(() => Flow.gameSceneID == nextScene, 15);
        }

        /// <summary>The colour the window shows at a point of the game's screen.</summary>
        public Color ScreenPixel(int x, int y)
        {
            Frames(3);
            Point onScreen = Form.PointToScreen(ToWindow(x, y));
            using (Bitmap pixel = new Bitmap(1, 1))
            {
                using (Graphics g = Graphics.FromImage(pixel))
                {
                    g.CopyFromScreen(onScreen, Point.Empty, new Size(1, 1));
                }
                return pixel.GetPixel(0, 0);
            }
        }

        public void Dispose()
        {
            if (!Form.IsDisposed)
            {
                Form.Close();
                Form.Dispose();
            }
            if (!KeepAppData)
            {
                Directory.Delete(AppData, true);
            }
        }
    }
}
