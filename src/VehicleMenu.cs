/*
 * Shows an in-game vehicle spawn menu drawn over the game each frame, with an invincibility toggle
 * for the player's current car. All menu rows live in one fixed array of MenuItem structs, and
 * their Selected flags together with the currentPosition index mark the highlighted row. Key
 * presses flow through onKeyDown: the menu key or the loadcar console command calls toggleMenu,
 * Down and Up call menuDown and menuUp, and Return runs the action tied to the selected index.
 * onPerFrameDrawing reads the same array to draw every row, while onTick reapplies the
 * invincibility settings to the occupied vehicle on a timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GTA;
using GTA.Native;

namespace EFLC_Vehicle_Menu
{
    /// <summary>
    /// Runs as a script object: the constructor wires per-frame drawing, a timed tick, key handling
    /// and a console command to private handlers, and all of them share the fields below.
    /// </summary>
    public class VehicleMenu : Script
    {
        /// <summary>
        /// One row of the menu: where it is drawn, its colour, its text and whether navigation may
        /// stop on it. Because it is a struct held in an array, writes such as Text[i].Selected =
        /// true change the array slot itself; copying an element into a local and changing that
        /// copy would leave the menu unchanged.
        /// </summary>
        public struct MenuItem
        {
            /// <summary>
            /// Horizontal draw position in screen units, the scaling onPerFrameDrawing sets before
            /// drawing; the left column uses 0.06 and the right column 0.25.
            /// </summary>
            public float Xcoord;
            /// <summary>
            /// Vertical draw position in screen units; rows in a column are spaced 0.02 apart, with
            /// larger gaps before headings.
            /// </summary>
            public float Ycoord;
            /// <summary>
            /// Colour used only while the row is not selected; a selected row is drawn in
            /// selectedColour instead.
            /// </summary>
            public Color textColour;
            /// <summary>
            /// Marks the highlighted row. menuDown, menuUp and toggleMenu keep at most one row set,
            /// and onKeyDown acts on the first set row it finds.
            /// </summary>
            public bool Selected;
            /// <summary>
            /// Main label text, drawn at Xcoord.
            /// </summary>
            public string Content;
            /// <summary>
            /// Extra text drawn 0.12 screen units to the right of the label; only the invincibility
            /// row fills it in, and updates refreshes it every frame.
            /// </summary>
            public string Attribute;
            /// <summary>
            /// Decides whether menuDown and menuUp may stop on this row; headings are false, and so
            /// is any slot createText never fills in.
            /// </summary>
            public bool SelectAble;
        };

        /// <summary>
        /// Fixed table of 45 slots indexed 0 to 44. createText fills 0 to 36, 40 to 42 and 44; the
        /// slots it skips keep default values, so SelectAble is false and navigation passes over
        /// them.
        /// </summary>
        private MenuItem[] Text = new MenuItem[45];

        /// <summary>
        /// This colour is used to draw the selected entry.
        /// </summary>
        private Color selectedColour = Color.Orange;

        /// <summary>
        /// Checked after the open-menu key handling, so this key toggles the menu whether it is
        /// currently shown or hidden.
        /// </summary>
        private Keys menuKey = Keys.F5;

        /// <summary>
        /// Assigned once in the constructor and passed to every DrawText call, so all rows share
        /// one font and size.
        /// </summary>
        private GTA.Font displayfont;
        /// <summary>
        /// Gates both drawing and the open-menu key handling; only toggleMenu flips it.
        /// </summary>
        private bool displaymenu = false;

        /// <summary>
        /// Up and Down move the selection only while this is 1.
        /// </summary>
        private int pageChosen = 1;
        /// <summary>
        /// Flipped by Return on row 40, read by onTick to protect the car and by updates to show
        /// its state.
        /// </summary>
        private bool invincible = false;
        /// <summary>
        /// Index into Text of the selected row, kept in step with that row's Selected flag. It
        /// starts at 0 and toggleMenu sets it to 1 each time the menu opens.
        /// </summary>
        private int currentPosition;

        /// <summary>
        /// Fills the row table first, then attaches the handlers; nothing is drawn and no keys act
        /// on the menu until toggleMenu sets displaymenu.
        /// </summary>
        public VehicleMenu()
        {
            //Setup the script naming.
            this.GeneralInfo = "EFLCC Vehicle Menu";

            //Set the font for the text.
            displayfont = new GTA.Font("Comic Sans MS", 0.025f, GTA.FontScaling.ScreenUnits);

            //Create the text to be used in the menu.
            createText();

            // Drawing happens every frame, separate from the slower tick below.
            this.PerFrameDrawing += new GraphicsEventHandler(onPerFrameDrawing);
            // onTick runs on the timer set by Interval rather than every frame.
            this.Tick += new EventHandler(onTick);
            // The tick timer interval in milliseconds, so invincibility settings are reapplied
            // roughly twelve times a second.
            this.Interval = 80;
            // All menu input arrives here, including the key that opens the menu.
            this.KeyDown += new GTA.KeyEventHandler(onKeyDown);
            // Typing loadcar in the script console calls loadCar, which toggles the menu just like
            // the menu key.
            BindConsoleCommand("loadcar", new ConsoleCommandDelegate(loadCar));
        }

        /// <summary>
        /// Does nothing unless invincibility is on and the player is in a vehicle; because the
        /// check runs on every tick, a car entered after the toggle is also covered.
        /// </summary>
        private void onTick(object sender, EventArgs e)
        {
            // The vehicle check comes first inside the block so CurrentVehicle is only touched
            // while the player is seated.
            if ((invincible == true) && ((Player.Character.isInVehicle())))
            {
                // Removes dirt from the car on every tick while the mode is on.
                Player.Character.CurrentVehicle.Wash();
                // Turning the mode off from the menu sets these flags back on the player's car.
                Player.Character.CurrentVehicle.CanBeDamaged = false;
                // Together with CanBeDamaged, keeps the car from showing dents while the mode is
                // on.
                Player.Character.CurrentVehicle.CanBeVisiblyDamaged = false;
                // Tyres are protected on their own, separately from the body damage flags.
                Player.Character.CurrentVehicle.CanTiresBurst = false;
                // This flag sits on the character, not the vehicle, so it stays off until the
                // toggle code in onKeyDown turns it back on.
                Player.Character.WillFlyThroughWindscreen = false;
                // Health is reset to 1000 on every tick, so any health lost between two ticks is
                // restored on the next one; turning the mode off does not undo this.
                Player.Character.CurrentVehicle.Health = 1000;
            }
        }

        //Updates the invincibility item on the menu.
        private void updates()
        {
            // Called from onPerFrameDrawing before the rows are drawn, so the label shows True or
            // False as soon as invincible changes.
            Text[40].Attribute = invincible.ToString();
        }

        //Setup all the text for the menu.
        private void createText()
        {
            //Title and information text.
            Text[0].Content = "EFLC Vehicle Menu";
            // Title rows are white and not selectable, so navigation skips them and they are never
            // highlighted.
            Text[0].textColour = Color.White;
            Text[0].Xcoord = 0.08f;
            Text[0].Ycoord = 0.055f;
            // Row 0 is also where menuDown restarts its search after running off the end, so it
            // must stay non-selectable for the wrap to land on row 1.
            Text[0].SelectAble = false;

            Text[42].Content = "bratelix and BrisaVik";
            // Credit line under the title, drawn in white and skipped by navigation.
            Text[42].textColour = Color.White;
            Text[42].Xcoord = 0.08f;
            Text[42].Ycoord = 0.075f;
            Text[42].SelectAble = false;

            //Options Text
            Text[44].Content = "Options:";
            // Heading for the left column, 0.025 above its first row at 0.155.
            Text[44].textColour = Color.White;
            Text[44].Xcoord = 0.06f;
            Text[44].Ycoord = 0.13f;
            Text[44].SelectAble = false;

            // Row 1 is the first selectable entry, and toggleMenu selects it whenever the menu
            // opens, so it must stay selectable.
            Text[1].Content = "Admiral";
            Text[1].textColour = Color.DarkGray;
            Text[1].Xcoord = 0.06f;
            // Left column rows step down 0.02 each: 0.155 for row 1 up to 0.155 + 18 × 0.02 =
            // 0.515 for row 19.
            Text[1].Ycoord = 0.155f;
            Text[1].SelectAble = true;

            Text[2].Content = "Airtug";
            Text[2].textColour = Color.DarkGray;
            Text[2].Xcoord = 0.06f;
            Text[2].Ycoord = 0.175f;
            Text[2].SelectAble = true;

            Text[3].Content = "Bobcat";
            Text[3].textColour = Color.DarkGray;
            Text[3].Xcoord = 0.06f;
            Text[3].Ycoord = 0.195f;
            Text[3].SelectAble = true;

            Text[4].Content = "Buccaneer";
            Text[4].textColour = Color.DarkGray;
            Text[4].Xcoord = 0.06f;
            Text[4].Ycoord = 0.215f;
            Text[4].SelectAble = true;

            Text[5].Content = "Buccaneer Rider";
            Text[5].textColour = Color.DarkGray;
            Text[5].Xcoord = 0.06f;
            Text[5].Ycoord = 0.235f;
            Text[5].SelectAble = true;

            Text[6].Content = "Cavalcade";
            Text[6].textColour = Color.DarkGray;
            Text[6].Xcoord = 0.06f;
            Text[6].Ycoord = 0.255f;
            Text[6].SelectAble = true;

            Text[7].Content = "Chavos";
            Text[7].textColour = Color.DarkGray;
            Text[7].Xcoord = 0.06f;
            Text[7].Ycoord = 0.275f;
            Text[7].SelectAble = true;

            Text[8].Content = "Cognoscenti";
            Text[8].textColour = Color.DarkGray;
            Text[8].Xcoord = 0.06f;
            Text[8].Ycoord = 0.295f;
            Text[8].SelectAble = true;

            Text[9].Content = "Cognoscenti Cabrio";
            Text[9].textColour = Color.DarkGray;
            Text[9].Xcoord = 0.06f;
            Text[9].Ycoord = 0.315f;
            Text[9].SelectAble = true;

            Text[10].Content = "Cognoscenti Drifter";
            Text[10].textColour = Color.DarkGray;
            Text[10].Xcoord = 0.06f;
            Text[10].Ycoord = 0.335f;
            Text[10].SelectAble = true;

            Text[11].Content = "Comet";
            Text[11].textColour = Color.DarkGray;
            Text[11].Xcoord = 0.06f;
            Text[11].Ycoord = 0.355f;
            Text[11].SelectAble = true;

            Text[12].Content = "Deluxo";
            Text[12].textColour = Color.DarkGray;
            Text[12].Xcoord = 0.06f;
            Text[12].Ycoord = 0.375f;
            Text[12].SelectAble = true;

            Text[13].Content = "Dukes";
            Text[13].textColour = Color.DarkGray;
            Text[13].Xcoord = 0.06f;
            Text[13].Ycoord = 0.395f;
            Text[13].SelectAble = true;

            Text[14].Content = "Dukes2";
            Text[14].textColour = Color.DarkGray;
            Text[14].Xcoord = 0.06f;
            Text[14].Ycoord = 0.415f;
            Text[14].SelectAble = true;

            Text[15].Content = "Elegy";
            Text[15].textColour = Color.DarkGray;
            Text[15].Xcoord = 0.06f;
            Text[15].Ycoord = 0.435f;
            Text[15].SelectAble = true;

            Text[16].Content = "Emperor";
            Text[16].textColour = Color.DarkGray;
            Text[16].Xcoord = 0.06f;
            Text[16].Ycoord = 0.455f;
            Text[16].SelectAble = true;

            Text[17].Content = "F620";
            Text[17].textColour = Color.DarkGray;
            Text[17].Xcoord = 0.06f;
            Text[17].Ycoord = 0.475f;
            Text[17].SelectAble = true;

            Text[18].Content = "FQ2 (ocean 1)";
            Text[18].textColour = Color.DarkGray;
            Text[18].Xcoord = 0.06f;
            Text[18].Ycoord = 0.495f;
            Text[18].SelectAble = true;

            Text[19].Content = "Feltzer/Feltzer2";
            Text[19].textColour = Color.DarkGray;
            Text[19].Xcoord = 0.06f;
            Text[19].Ycoord = 0.515f;
            Text[19].SelectAble = true;

            // Row 20 is a white heading at the top of the right column; being non-selectable, it
            // is skipped when moving between row 19 and row 21.
            Text[20].Content = "Stockton";
            Text[20].textColour = Color.White;
            // The right column starts at x 0.25, level with the left column heading at y 0.13.
            Text[20].Xcoord = 0.25f;
            Text[20].Ycoord = 0.13f;
            Text[20].SelectAble = false;

            Text[21].Content = "Fusilade";
            Text[21].textColour = Color.DarkGray;
            Text[21].Xcoord = 0.25f;
            Text[21].Ycoord = 0.155f;
            Text[21].SelectAble = true;

            Text[22].Content = "Futo";
            Text[22].textColour = Color.DarkGray;
            Text[22].Xcoord = 0.25f;
            Text[22].Ycoord = 0.175f;
            Text[22].SelectAble = true;

            Text[23].Content = "Glendale";
            Text[23].textColour = Color.DarkGray;
            Text[23].Xcoord = 0.25f;
            Text[23].Ycoord = 0.195f;
            Text[23].SelectAble = true;

            Text[24].Content = "Habanero";
            Text[24].textColour = Color.DarkGray;
            Text[24].Xcoord = 0.25f;
            Text[24].Ycoord = 0.215f;
            Text[24].SelectAble = true;

            Text[25].Content = "Huntley";
            Text[25].textColour = Color.DarkGray;
            Text[25].Xcoord = 0.25f;
            Text[25].Ycoord = 0.235f;
            Text[25].SelectAble = true;

            Text[26].Content = "Ingot";
            Text[26].textColour = Color.DarkGray;
            Text[26].Xcoord = 0.25f;
            Text[26].Ycoord = 0.255f;
            Text[26].SelectAble = true;

            Text[27].Content = "Intruder";
            Text[27].textColour = Color.DarkGray;
            Text[27].Xcoord = 0.25f;
            Text[27].Ycoord = 0.275f;
            Text[27].SelectAble = true;

            Text[28].Content = "Landstalker";
            Text[28].textColour = Color.DarkGray;
            Text[28].Xcoord = 0.25f;
            Text[28].Ycoord = 0.295f;
            Text[28].SelectAble = true;

            // Second right-column heading; moving down from row 28 passes over it to row 30.
            Text[29].Content = "Liberty City";
            Text[29].textColour = Color.White;
            Text[29].Xcoord = 0.25f;
            // Sits 0.035 below row 28 at 0.295, leaving a visible gap before the group below.
            Text[29].Ycoord = 0.33f;
            Text[29].SelectAble = false;

            Text[30].Content = "Merit";
            Text[30].textColour = Color.DarkGray;
            Text[30].Xcoord = 0.25f;
            Text[30].Ycoord = 0.355f;
            Text[30].SelectAble = true;

            Text[31].Content = "Minivan";
            Text[31].textColour = Color.DarkGray;
            Text[31].Xcoord = 0.25f;
            Text[31].Ycoord = 0.375f;
            Text[31].SelectAble = true;

            Text[32].Content = "Ninef";
            Text[32].textColour = Color.DarkGray;
            Text[32].Xcoord = 0.25f;
            Text[32].Ycoord = 0.395f;
            Text[32].SelectAble = true;

            Text[33].Content = "Patriot";
            // Third heading, skipped between rows 32 and 34.
            Text[33].textColour = Color.White;
            Text[33].Xcoord = 0.25f;
            Text[33].Ycoord = 0.43f;
            Text[33].SelectAble = false;

            Text[34].Content = "Perennial";
            Text[34].textColour = Color.DarkGray;
            Text[34].Xcoord = 0.25f;
            Text[34].Ycoord = 0.455f;
            Text[34].SelectAble = true;

            Text[35].Content = "Premier";
            Text[35].textColour = Color.DarkGray;
            Text[35].Xcoord = 0.25f;
            Text[35].Ycoord = 0.475f;
            Text[35].SelectAble = true;

            Text[36].Content = "Primo";
            Text[36].textColour = Color.DarkGray;
            Text[36].Xcoord = 0.25f;
            Text[36].Ycoord = 0.495f;
            Text[36].SelectAble = true;

            //Options
            Text[40].Content = "Invincible: ";
            // The only row that uses Attribute, which shows the current invincibility state after
            // the label.
            Text[40].textColour = Color.DarkGray;
            Text[40].Xcoord = 0.25f;
            // Placed 0.04 below row 36 at 0.495, leaving rows 37 to 39 unused between them.
            Text[40].Ycoord = 0.535f;
            // Sets the starting text; updates overwrites it each frame while the menu is shown.
            Text[40].Attribute = invincible.ToString();
            Text[40].SelectAble = true;

            // Row 41 is the last selectable index, so moving down from it wraps to row 1 and
            // moving up from row 1 lands here.
            Text[41].Content = "Quit";
            Text[41].textColour = Color.DarkGray;
            Text[41].Xcoord = 0.25f;
            // At 0.575 it is the lowest drawn row and still inside the background box, which
            // reaches 0.63.
            Text[41].Ycoord = 0.575f;
            Text[41].SelectAble = true;
        }

        //Scroll down through the menu.
        private void menuDown()
        {
            //Unselect the current selection.
            Text[currentPosition].Selected = false;

            //Variable to stop endless loop setting NULL to selected.
            bool moved = false;

            //Keep trying to scroll down until success.
            while (moved == false)
            {
                //If there is more text below the selection on the menu then move selection down.
                if ((currentPosition + 1) < Text.Length)
                {
                    //Check if the next item is an option that can be selected.
                    if (Text[currentPosition + 1].SelectAble == true)
                    {
                        //Move the selection position down one.
                        currentPosition = currentPosition + 1;

                        //Select the new position on the menu.
                        Text[currentPosition].Selected = true;

                        // Ends the loop once a selectable row is found. The loop only stops here,
                        // so the table must always keep at least one selectable row.
                        moved = true;
                    }
                    else //If the option is unable to be selected, move on to the next option.
                    {
                        // Steps past a non-selectable row without highlighting it; for example
                        // from row 19, row 20 is a heading, so the position becomes 20 and the
                        // next pass selects 21.
                        currentPosition = currentPosition + 1;
                    }
                }
                else //If there is nothing below selection on the menu move selection back to start.
                {
                    // Restarts from row 0 so the next pass tests row 1. Trace from row 41: rows
                    // 42, 43 and 44 are not selectable, then 45 is past the end, the position
                    // resets to 0, and row 1 is selected.
                    currentPosition = 0;
                }
            }
        }

        //Scroll up through the menu.
        private void menuUp()
        {
            //Unselect the current selection.
            Text[currentPosition].Selected = false;

            //Variable to stop endless loop setting NULL to selected.
            bool moved = false;

            //Keep trying to scroll up until success.
            while (moved == false)
            {
                //If there options above the selection on the menu then move selection up.
                if ((currentPosition - 1) > 0)
                {
                    //Check if the next item is an option that can be selected.
                    if (Text[currentPosition - 1].SelectAble == true)
                    {
                        //Move the selection position up one.
                        currentPosition = currentPosition - 1;

                        //Select the new position on the menu.
                        Text[currentPosition].Selected = true;

                        // Ends the search on the first selectable row above the starting point.
                        moved = true;
                    }
                    else //If option it is not selectable move on top the next option.
                    {
                        // Steps past a non-selectable row; for example from row 21 it passes the
                        // heading at 20 and selects 19.
                        currentPosition = currentPosition - 1;
                    }
                }
                else
                {
                    // Reached once the row above would be index 0 or less, so row 0 is never
                    // tested. Trace from row 1: the position jumps to 44, rows 43 and 42 are
                    // skipped, and row 41 (Quit) is selected.
                    currentPosition = Text.Length - 1;
                }
            }
        }

        /// <summary>
        /// Ignores its parameters and only toggles the menu, so running the command while the menu
        /// is open closes it.
        /// </summary>
        private void loadCar(ParameterCollection p)
        {
            // Shares the menu key path, so player control and the selection reset work the same
            // way for both.
            toggleMenu();
        }

        /// <summary>
        /// All menu actions are handled inside the displaymenu check; the menu key check after it
        /// runs for every key press, open or closed.
        /// </summary>
        private void onKeyDown(object sender, GTA.KeyEventArgs e)
        {
            //If the menu is being displayed then check for certain spots.
            if (displaymenu == true)
            {
                if (pageChosen == 2)
                {
                    //Detects whether the escape key has been pressed to close the menu
                    if (e.Key == System.Windows.Forms.Keys.Escape || e.Key == System.Windows.Forms.Keys.Return)
                    {
                        pageChosen = 1;
                        return;
                    }
                    else if (e.Key != System.Windows.Forms.Keys.Left && e.Key != System.Windows.Forms.Keys.Right &&
                        e.Key != System.Windows.Forms.Keys.Up && e.Key != System.Windows.Forms.Keys.Down)
                    {
                        pageChosen = 1;
                        Text[currentPosition].Selected = false;
                        Text[1].Selected = true;
                        currentPosition = 1;
                        return;
                    }
                }
                else if (pageChosen == 3)
                {
                    if (e.Key == System.Windows.Forms.Keys.Escape || e.Key == System.Windows.Forms.Keys.Return)
                    {
                        pageChosen = 1;
                        return;
                    }
                    else if (e.Key != System.Windows.Forms.Keys.Left && e.Key != System.Windows.Forms.Keys.Right &&
                        e.Key != System.Windows.Forms.Keys.Up && e.Key != System.Windows.Forms.Keys.Down)
                    {
                        pageChosen = 1;
                        Text[currentPosition].Selected = false;
                        Text[1].Selected = true;
                        currentPosition = 1;
                        return;
                    }
                }

                if (e.Key == System.Windows.Forms.Keys.Right || e.Key == System.Windows.Forms.Keys.Left)
                {
                    //Do nothing.
                }
                else if (e.Key == System.Windows.Forms.Keys.Return)
                {
                    // The chain acts on the first Selected entry in index order. It relies on only
                    // one entry being Selected at a time, which menuDown, menuUp and toggleMenu
                    // maintain together with currentPosition.
                    if (Text[1].Selected == true)
                    {
                        // Picks a spawn point 5 units around the player, creates the vehicle there
                        // from the given model name and puts the player in the driver seat. Every
                        // branch below follows the same three steps and differs only in the model
                        // name string, which is not always the same as the row label.
                        Vector3 spawnPos = Player.Character.Position.Around(5f);
                        Vehicle vehicletomake = World.CreateVehicle(new Model("Admiral"), spawnPos);
                        Player.Character.WarpIntoVehicle(vehicletomake, VehicleSeat.Driver);
                    }
                    else if (Text[2].Selected == true)
                    {
                        Vector3 spawnPos = Player.Character.Position.Around(5f);
                        Vehicle vehicletomake = World.CreateVehicle(new Model("Airtug"), spawnPos);
                        Player.Character.WarpIntoVehicle(vehicletomake, VehicleSeat.Driver);
                    }
                    else if (Text[3].Selected == true)
                    {
                        Vector3 spawnPos = Player.Character.Position.Around(5f);
                        Vehicle vehicletomake = World.CreateVehicle(new Model("Bobcat"), spawnPos);
                        Player.Character.WarpIntoVehicle(vehicletomake, VehicleSeat.Driver);
                    }
                    else if (Text[4].Selected == true)
                    {
                        Vector3 spawnPos = Player.Character.Position.Around(5f);
                        Vehicle vehicletomake = World.CreateVehicle(new Model("Buccaneer"), spawnPos);
                        Player.Character.WarpIntoVehicle(vehicletomake, VehicleSeat.Driver);
                    }
                    else if (Text[5].Selected == true)
                    {
                        Vector3 spawnPos = Player.Character.Position.Around(5f);
                        Vehicle vehicletomake = World.CreateVehicle(new Model("BuccaneerRider"), spawnPos);
                        Player.Character.WarpIntoVehicle(vehicletomake, VehicleSeat.Driver);
                    }
                    else if (Text[6].Selected == true)
                    {
                        Vector3 spawnPos = Player.Character.Position.Around(5f);
                        Vehicle vehicletomake = World.CreateVehicle(new Model("Cavalcade"), spawnPos);
                        Player.Character.WarpIntoVehicle(vehicletomake, VehicleSeat.Driver);
                    }
                    else if (Text[7].Selected == true)
                    {
                        Vector3 spawnPos = Player.Character.Position.Around(5f);
                        Vehicle vehicletomake = World.CreateVehicle(new Model("chavos"), spawnPos);
                        Player.Character.WarpIntoVehicle(vehicletomake, VehicleSeat.Driver);
                    }
                    else if (Text[8].Selected == true)
                    {
                        Vector3 spawnPos = Player.Character.Position.Around(5f);
                        Vehicle vehicletomake = World.CreateVehicle(new Model("cognoscenti"), spawnPos);
                        Player.Character.WarpIntoVehicle(vehicletomake, VehicleSeat.Driver);
                    }
                    else if (Text[9].Selected == true)
                    {
                        Vector3 spawnPos = Player.Character.Position.Around(5f);
                        Vehicle vehicletomake = World.CreateVehicle(new Model("cognoscenti2"), spawnPos);
                        Player.Character.WarpIntoVehicle(vehicletomake, VehicleSeat.Driver);
                    }
                    else if (Text[10].Selected == true)
                    {
                        Vector3 spawnPos = Player.Character.Position.Around(5f);
                        Vehicle vehicletomake = World.CreateVehicle(new Model("CognoscentiDrifter"), spawnPos);
                        Player.Character.WarpIntoVehicle(vehicletomake, VehicleSeat.Driver);
                    }
                    else if (Text[11].Selected == true)
                    {
                        Vector3 spawnPos = Player.Character.Position.Around(5f);
                        Vehicle vehicletomake = World.CreateVehicle(new Model("comet"), spawnPos);
                        Player.Character.WarpIntoVehicle(vehicletomake, VehicleSeat.Driver);
                    }
                    else if (Text[12].Selected == true)
                    {
                        Vector3 spawnPos = Player.Character.Position.Around(5f);
                        Vehicle vehicletomake = World.CreateVehicle(new Model("Deluxo"), spawnPos);
                        Player.Character.WarpIntoVehicle(vehicletomake, VehicleSeat.Driver);
                    }
                    else if (Text[13].Selected == true)
                    {
                        Vector3 spawnPos = Player.Character.Position.Around(5f);
                        Vehicle vehicletomake = World.CreateVehicle(new Model("dukes"), spawnPos);
                        Player.Character.WarpIntoVehicle(vehicletomake, VehicleSeat.Driver);
                    }
                    else if (Text[14].Selected == true)
                    {
                        Vector3 spawnPos = Player.Character.Position.Around(5f);
                        Vehicle vehicletomake = World.CreateVehicle(new Model("dukes2"), spawnPos);
                        Player.Character.WarpIntoVehicle(vehicletomake, VehicleSeat.Driver);
                    }
                    else if (Text[15].Selected == true)
                    {
                        Vector3 spawnPos = Player.Character.Position.Around(5f);
                        Vehicle vehicletomake = World.CreateVehicle(new Model("elegy"), spawnPos);
                        Player.Character.WarpIntoVehicle(vehicletomake, VehicleSeat.Driver);
                    }
                    else if (Text[16].Selected == true)
                    {
                        Vector3 spawnPos = Player.Character.Position.Around(5f);
                        Vehicle vehicletomake = World.CreateVehicle(new Model("Emperor"), spawnPos);
                        Player.Character.WarpIntoVehicle(vehicletomake, VehicleSeat.Driver);
                    }
                    else if (Text[17].Selected == true)
                    {
                        Vector3 spawnPos = Player.Character.Position.Around(5f);
                        Vehicle vehicletomake = World.CreateVehicle(new Model("F620"), spawnPos);
                        Player.Character.WarpIntoVehicle(vehicletomake, VehicleSeat.Driver);
                    }
                    else if (Text[18].Selected == true)
                    {
                        Vector3 spawnPos = Player.Character.Position.Around(5f);
                        Vehicle vehicletomake = World.CreateVehicle(new Model("FQ2"), spawnPos);
                        Player.Character.WarpIntoVehicle(vehicletomake, VehicleSeat.Driver);
                    }
                    else if (Text[19].Selected == true)
                    {
                        Vector3 spawnPos = Player.Character.Position.Around(5f);
                        Vehicle vehicletomake = World.CreateVehicle(new Model("feltzer"), spawnPos);
                        Player.Character.WarpIntoVehicle(vehicletomake, VehicleSeat.Driver);
                    }
                    else if (Text[21].Selected == true)
                    {
                        // Row 20 has no branch because it is a heading that navigation never
                        // selects; the same holds for rows 29 and 33 below.
                        Vector3 spawnPos = Player.Character.Position.Around(5f);
                        Vehicle vehicletomake = World.CreateVehicle(new Model("Fusilade"), spawnPos);
                        Player.Character.WarpIntoVehicle(vehicletomake, VehicleSeat.Driver);
                    }
                    else if (Text[22].Selected == true)
                    {
                        Vector3 spawnPos = Player.Character.Position.Around(5f);
                        Vehicle vehicletomake = World.CreateVehicle(new Model("futo"), spawnPos);
                        Player.Character.WarpIntoVehicle(vehicletomake, VehicleSeat.Driver);
                    }
                    else if (Text[23].Selected == true)
                    {
                        Vector3 spawnPos = Player.Character.Position.Around(5f);
                        Vehicle vehicletomake = World.CreateVehicle(new Model("glendale"), spawnPos);
                        Player.Character.WarpIntoVehicle(vehicletomake, VehicleSeat.Driver);
                    }
                    else if (Text[24].Selected == true)
                    {
                        Vector3 spawnPos = Player.Character.Position.Around(5f);
                        Vehicle vehicletomake = World.CreateVehicle(new Model("habanero"), spawnPos);
                        Player.Character.WarpIntoVehicle(vehicletomake, VehicleSeat.Driver);
                    }
                    else if (Text[25].Selected == true)
                    {
                        Vector3 spawnPos = Player.Character.Position.Around(5f);
                        Vehicle vehicletomake = World.CreateVehicle(new Model("Huntley"), spawnPos);
                        Player.Character.WarpIntoVehicle(vehicletomake, VehicleSeat.Driver);
                    }
                    else if (Text[26].Selected == true)
                    {
                        Vector3 spawnPos = Player.Character.Position.Around(5f);
                        Vehicle vehicletomake = World.CreateVehicle(new Model("ingot"), spawnPos);
                        Player.Character.WarpIntoVehicle(vehicletomake, VehicleSeat.Driver);
                    }
                    else if (Text[27].Selected == true)
                    {
                        Vector3 spawnPos = Player.Character.Position.Around(5f);
                        Vehicle vehicletomake = World.CreateVehicle(new Model("Intruder"), spawnPos);
                        Player.Character.WarpIntoVehicle(vehicletomake, VehicleSeat.Driver);
                    }
                    else if (Text[28].Selected == true)
                    {
                        Vector3 spawnPos = Player.Character.Position.Around(5f);
                        Vehicle vehicletomake = World.CreateVehicle(new Model("Landstalker"), spawnPos);
                        Player.Character.WarpIntoVehicle(vehicletomake, VehicleSeat.Driver);
                    }
                    else if (Text[30].Selected == true)
                    {
                        Vector3 spawnPos = Player.Character.Position.Around(5f);
                        Vehicle vehicletomake = World.CreateVehicle(new Model("Merit"), spawnPos);
                        Player.Character.WarpIntoVehicle(vehicletomake, VehicleSeat.Driver);
                    }
                    else if (Text[31].Selected == true)
                    {
                        Vector3 spawnPos = Player.Character.Position.Around(5f);
                        Vehicle vehicletomake = World.CreateVehicle(new Model("minivan"), spawnPos);
                        Player.Character.WarpIntoVehicle(vehicletomake, VehicleSeat.Driver);
                    }
                    else if (Text[32].Selected == true)
                    {
                        Vector3 spawnPos = Player.Character.Position.Around(5f);
                        Vehicle vehicletomake = World.CreateVehicle(new Model("ninef"), spawnPos);
                        Player.Character.WarpIntoVehicle(vehicletomake, VehicleSeat.Driver);
                    }
                    else if (Text[34].Selected == true)
                    {
                        Vector3 spawnPos = Player.Character.Position.Around(5f);
                        Vehicle vehicletomake = World.CreateVehicle(new Model("Perennial"), spawnPos);
                        Player.Character.WarpIntoVehicle(vehicletomake, VehicleSeat.Driver);
                    }
                    else if (Text[35].Selected == true)
                    {
                        Vector3 spawnPos = Player.Character.Position.Around(5f);
                        Vehicle vehicletomake = World.CreateVehicle(new Model("Premier"), spawnPos);
                        Player.Character.WarpIntoVehicle(vehicletomake, VehicleSeat.Driver);
                    }
                    else if (Text[36].Selected == true)
                    {
                        Vector3 spawnPos = Player.Character.Position.Around(5f);
                        Vehicle vehicletomake = World.CreateVehicle(new Model("Primo"), spawnPos);
                        Player.Character.WarpIntoVehicle(vehicletomake, VehicleSeat.Driver);
                    }
                    else if (Text[40].Selected == true)
                    {
                        // Switching on needs nothing more here, because onTick applies the
                        // protection on its next run while the player is in a car.
                        invincible = !invincible;
                        // Switching off restores the flags only on the car the player is in right
                        // now; a car left earlier keeps whatever onTick last set on it.
                        if ((invincible == false) && (Player.Character.isInVehicle()))
                        {
                            // Health is not touched here, so the car keeps the value onTick last
                            // set.
                            Player.Character.CurrentVehicle.CanBeDamaged = true;
                            Player.Character.CurrentVehicle.CanBeVisiblyDamaged = true;
                            Player.Character.CurrentVehicle.CanTiresBurst = true;
                            Player.Character.WillFlyThroughWindscreen = true;
                        }
                    }
                    else if (Text[41].Selected == true)
                    {
                        // displaymenu is true inside this block, so toggleMenu closes the menu,
                        // gives back player control and clears every selection.
                        pageChosen = 1;
                        toggleMenu();
                    }
                }
                else if (e.Key == System.Windows.Forms.Keys.Down)
                {
                    if (pageChosen == 1)
                    {
                        // Moves the highlight to the next selectable row, wrapping from the bottom
                        // to row 1.
                        menuDown();
                    }
                }
                else if (e.Key == System.Windows.Forms.Keys.Up)
                {
                    if (pageChosen == 1)
                    {
                        // Moves the highlight to the previous selectable row, wrapping from row 1
                        // to the Quit row.
                        menuUp();
                    }
                }
            }

            //If the menu key is pressed then show or hide the menu.
            if (e.Key == menuKey)
            {
                // When the menu is open and this key is pressed, the block above finds no matching
                // branch for it, so control reaches this call and the menu closes.
                toggleMenu();
            }
        }

        //Show or hide the menu.
        private void toggleMenu()
        {
            //Toggle the displaymenu variable.
            displaymenu = !displaymenu;

            //If the menu is being shown.
            if (displaymenu == true)
            {
                //Disable player control while the menu is open.
                Player.CanControlCharacter = false;

                // Opening always starts on row 1. Closing cleared every flag, so this leaves
                // exactly one row selected, in step with currentPosition.
                Text[1].Selected = true;
                // Must match the row just selected, because menuDown and menuUp clear
                // Text[currentPosition] before they move.
                currentPosition = 1;
            }
            else //If the menu is being closed.
            {
                //Re-enable player control after the menu is closed.
                Player.CanControlCharacter = true;

                //Set each item of text on the menu to be not highlighted.
                for (int i = 0; i < Text.Length; i++)
                {
                    // Clears every slot, not just currentPosition, so no row stays highlighted
                    // when the menu is reopened.
                    Text[i].Selected = false;
                }
            }
        }

        //Each frame the script displays this function is called.
        private void onPerFrameDrawing(object sender, GraphicsEventArgs e)
        {
            //Set the scaling used for drawing.
            e.Graphics.Scaling = GTA.FontScaling.ScreenUnits;

            //If the menu is being shown then begin to draw the menu from here.
            if (displaymenu == true)
            {
                //Draw a black box in the background.
                e.Graphics.DrawRectangle(new RectangleF(0.04f, 0.03f, 0.38f, 0.6f), Color.FromArgb(150, 0, 0, 0));

                // The background box drawn just above is black at alpha 150 of 255, so the game
                // shows through. It spans x 0.04 to 0.42 and y 0.03 to 0.63 in screen units.
                updates();

                //Draw the text on the menu.
                for (int i = 0; i < Text.Length; i++)
                {
                    //If a options is selected the draw the text with an arrow next to it.
                    if (Text[i].Selected == true)
                    {
                        // The marker is drawn 0.013 screen units to the left of the item. The
                        // selected entry uses selectedColour in place of its own textColour.
                        e.Graphics.DrawText("»", Text[i].Xcoord - 0.013f, Text[i].Ycoord, selectedColour, displayfont);
                        // Drawing the label in selectedColour instead of textColour keeps the
                        // highlight visible on both white headings and grey options.
                        e.Graphics.DrawText(Text[i].Content, Text[i].Xcoord, Text[i].Ycoord, selectedColour, displayfont);
                        // The attribute starts at Xcoord + 0.12, so for the invincibility row it
                        // is drawn at 0.37, inside the box's right edge at 0.42.
                        e.Graphics.DrawText(Text[i].Attribute, Text[i].Xcoord + 0.12f, Text[i].Ycoord, selectedColour, displayfont);
                    }
                    else
                    {
                        // Unselected rows keep their own colours from createText: white for the
                        // title, credit line and headings, dark grey for selectable options.
                        e.Graphics.DrawText(Text[i].Content, Text[i].Xcoord, Text[i].Ycoord, Text[i].textColour, displayfont);
                        e.Graphics.DrawText(Text[i].Attribute, Text[i].Xcoord + 0.12f, Text[i].Ycoord, Text[i].textColour, displayfont);
                    }
                }
            }
        }
    }
}
