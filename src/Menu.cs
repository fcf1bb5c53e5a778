using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Main menu drawn with IMGUI against a 1900x1200 reference layout, which is scaled uniformly and
/// centered on any screen. The menu field selects the page, and each page change goes through the
/// fade in Menu_Changer.
/// </summary>
public class Menu : MonoBehaviour 
{
	[SerializeField] private Texture background, background2, Credits_menu, level_select, loading_menu, game_select;						// some menus' background texture
	[SerializeField] private Texture2D[] star;
	[SerializeField] private GUIStyle button_style, select_style, arrow_style, arrow_style2, level_style, credits_style, cross_style, general_button, music, nomusic;			// GUI Styles
	private bool up_scale, down_scale, loading, music_play = true;													// booleans
	/// <summary>
	/// menu is 0 main, 1 mode choice, 2 level select, 3 credits. gametype is 0 classic or 1
	/// sandbox. page is only ever 0 or 1.
	/// </summary>
	private int gametype, page, menu;																				// ints
	private float Screenratio, height_con, width_con;																// screen sizes
	private AudioSource click;																						// click sound
	private Color gui_color;																						// GUI colors
	
	private void Start()
	{
		// Fixed updates don't run while timeScale is 0, and the page fades wait on fixed updates,
		// so the menu needs the game running at normal speed.
		Time.timeScale = 1;																		// setting game speed to 1
		// The fade speed in Menu_Changer is tied to this step: 0.005 s means 200 fixed updates per
		// second.
		Time.fixedDeltaTime = 0.005f;															// this is not neccesary but if something changes (time.timeScale for example) it sets it back to 0.005
		// The first AudioSource on this object is the click sound. Indexing throws if the object
		// has no AudioSource.
		click = GetComponents<AudioSource> () [0];												// assigns the click sound to "click"
		gui_color = Color.white;																// setting the GUI color to white
		
		height_con = (float)(Screen.height/1200.0);												// height constant
		width_con = (float)(Screen.width/1900.0);												// width constant
		Screenratio = (float)Screen.width/Screen.height; 								// calculating the ratio of the screen
		
		// 1.5833 is the reference ratio 1900/1200. Either branch makes both constants equal, so
		// the layout scales uniformly: at 1920x1080 both become 1080/1200 = 0.9, and at 1024x768
		// both become 1024/1900 = 0.539. A ratio of exactly 1.5833 takes the width branch.
		if (Screenratio > 1.5833) {																// checking if screen is a constant height ratio
			up_scale = true;																	// setting variables for such places as GUI
			down_scale = false;
			width_con = (float)(Screen.height/1200.0);											// changing the width constant to accomodate the shift
		} else {																				// this is a constant width ratio
			up_scale = false;																	// setting variables
			down_scale = true;
			height_con = (float)(Screen.width/1900.0);											// changing the height constant to accomodate the shift
		}
		
		// "music" holds the current volume and is rewritten whenever the mute button changes it. A
		// missing key means this is the first run.
		if (PlayerPrefs.HasKey ("music") == true) {												// if there was some music option saved to the disc
			GameObject.Find("Musics").GetComponent<Music>().music.volume = PlayerPrefs.GetFloat("music");	// gets and changes the volume to the saved one
			music_play = PlayerPrefs.GetFloat("music") != 0;										// the button shows muted when the saved volume is 0
		} else {																				// if the game just started and there is no music option saved yet
			GameObject.Find("Musics").GetComponent<Music>().music.volume = 1;					// sets the volume to 1
			PlayerPrefs.SetFloat("music", 1);													// sets and saves the music to 1
		}
		
		if (PlayerPrefs.HasKey ("quality") == true) {											// checking if there is any quality saved to the disc
			QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("quality"), true);				// gets and changes the quality to the saved quality
		} else {																				// if it's the first ever play
			// Level 5 must exist in the project's quality list. The true argument also applies the
			// costly changes, such as anti-aliasing.
			QualitySettings.SetQualityLevel(5, true);											// sets the quality level to ultra
			PlayerPrefs.SetInt("quality", 5);													// sets and saves the quality level to 5
		}
		
		// "level_menu" is a one-shot request to open straight on the level page: 1 means classic
		// and 2 means sandbox. It is reset to 0 at once so the next start lands on the main menu.
		// A missing key reads as 0 and leaves menu at 0.
		if (PlayerPrefs.GetInt ("level_menu") == 1) {											// if we got sent to level menu with classic gamemode
			PlayerPrefs.SetInt ("level_menu", 0);												// change the level_menu to "not switching from classic gamemode" for sure
			menu = 2;																			// sets the menu to level menu
			gametype = 0;																		// sets the gametype to 0 "classicgamemode"
		} else if(PlayerPrefs.GetInt ("level_menu") == 2) {										// if we got sent to level menu with sandbox gamemode
			PlayerPrefs.SetInt ("level_menu", 0);												// change the level_menu to "not switching from sandbox gamemode" for sure
			menu = 2;																			// sets the menu to level menu
			gametype = 1;																		// sets the gametype to 1 "sandbox"
		}
	}
	
	private void OnGUI()
	{
		if (up_scale == true) {																												// if the screen is constant height
			// Screens wider than the 1900x1200 reference layout (ratio 1.5833) get side bars. The
			// content keeps the full screen height and a width of height*1.5833, and the leftover
			// width is split between both sides. At 1920x1080 the ratio is 1.7778, so position is
			// 1080*0.1944 = 210, and the area starts at x = 105 and is 1710 wide.
			float position = Screen.height * (Screenratio - 1.5833334f);																	// sets the position so everything is centered
			// GUILayout.BeginArea also opens a GUI group, so every Rects() position drawn after it
			// is measured from this area's top-left corner, not the screen's.
			GUILayout.BeginArea(new Rect (position / 2, 0, Screen.height * 1.5833334f, Screen.height));										// sets the area where we should draw.
		}
		
		if (down_scale == true) {																											// if the screen is constant width
			// Narrower screens get bars above and below instead; 0.6315789 is 1200/1900. At
			// 1024x768, 1/ratio is 0.75, so position is 1024*0.1184 = 121, and the area starts at
			// y = 61 and is 647 high.
			float position = Screen.width * (1/Screenratio - 0.6315789f);																	// sets the position so everything is centered
			GUILayout.BeginArea(new Rect (0, position / 2, Screen.width, Screen.width * 0.6315789f));										// sets the area where can I draw.
		}
		
		// The background and the music button are drawn at full opacity before gui_color is
		// applied, so they stay put while the page contents fade.
		GUI.color = Color.white;																											// sets the color to white
		GUI.DrawTexture (Rects(0, 0, 1900, 1200), background, ScaleMode.StretchToFill, true);												// draws the background
		
		// The music button shows on the main, mode and credits pages, but not on the level page.
		if (menu == 0 || menu == 1 || menu == 3) {																							// if we're at main menu
			if (music_play == true) {																										// if the music's playing
				if (GUI.Button(Rects (1600, 100, 100, 100), new GUIContent(), music)) {														// music button to disable music
					music_play = false;																										// changes music option so can get unplayed
					// "saved_music" is always written here before music_play can become false: it
					// starts false only when "music" was saved as 0, which only this branch writes.
					// That lets the unmute branch read it without a fallback.
					PlayerPrefs.SetFloat("saved_music", GameObject.Find("Musics").GetComponent<Music>().music.volume);								// saves the music's volume before muting so we can unmute the way we muted
					PlayerPrefs.SetFloat("music", 0);																						// sets the music settings to 0
					GameObject.Find("Musics").GetComponent<AudioSource>().volume = 0;														// mutes the music
				}
			} else if (GUI.Button(Rects (1600, 100, 100, 100), new GUIContent(), nomusic)) {												// music button to enable music
				music_play = true;																											// changes the music options so can get played
				// Restores the volume that was in effect just before the mute, and writes it back
				// to "music" so the next start uses it too.
				GameObject.Find("Musics").GetComponent<Music>().music.volume = PlayerPrefs.GetFloat("saved_music");							// unmutes the music depending on the music's volume before muting
				PlayerPrefs.SetFloat("music", PlayerPrefs.GetFloat("saved_music"));															// sets the music settings depending on the the music's volume before muting
			}
		}
		
		// Everything drawn from here on is tinted with the fade color, whose alpha Menu_Changer
		// animates.
		GUI.color = gui_color;																							// sets the color to the GUI's color (for the menu changing faliure)
		
		if (menu == 0) {																								// if we're at the main menu
			if(GUI.Button(Rects(775, 550, 350, 350), new GUIContent(), button_style)){									// play button 
				click.Play ();																							// play the click sound
				StartCoroutine(Menu_Changer(1));																		// effect the menu changer so we get to the next page
			}
			if(GUI.Button (Rects(797, 1050, 306, 96), new GUIContent(), credits_style)){								// credits button
				click.Play ();																							// play the click sound
				StartCoroutine(Menu_Changer(3));																		// effect the menu changer so we get to the next page
			}
		}

		if (menu == 1) {																								// if we're playing a minigame
			GUI.DrawTexture(Rects (564, 600, 771, 480), game_select, ScaleMode.StretchToFill, true);					// draws mini dialog menu's background
			if(GUI.Button (Rects(1220, 610, 68, 68), new GUIContent(), cross_style)){								// cross button to get back
				click.Play ();																							// play the click sound
				StartCoroutine(Menu_Changer(0));																		// effect the menu changer so we go back to main menu
			}
			// The size is set on the shared style on every pass, since the screen can be resized.
			// 50 is the size at the 1900x1200 reference layout.
			general_button.fontSize = FontFixer(50);																// fixes the fonts so they fit to screen
			if(GUI.Button (Rects(725, 720, 450, 70), "Classic", general_button)){									// classic button
				click.Play ();																							// play the click sound
				StartCoroutine(Menu_Changer(2));																		// effect the menu changer so we go to level menu
				gametype = 0;																							// set the gametype to classic
			}
			if(GUI.Button (Rects(725, 820, 450, 70), "Sandbox", general_button)){									// sandbox button
				click.Play();																							// play the click sound
				StartCoroutine(Menu_Changer(2));																		// effect the menu changer so we go to level menu
				gametype = 1;																							// set the gametype to sandbox
			}
		}
		
		if (menu == 2) {																								// if we're choosing a level	
			GUI.DrawTexture(Rects (0, 0, 1900, 1200), level_select, ScaleMode.StretchToFill, true);					// draws background for level menu
			if(GUI.Button (Rects(1620, 70, 90, 90), new GUIContent(), cross_style)){								// cross button to get back
				click.Play();																							// plays the click sound
				// The cross returns to the main menu, while Escape on this page goes back one step
				// to the mode page.
				StartCoroutine(Menu_Changer(0));
			}
			// Same scaling for the level numbers: 140 at the reference size.
			level_style.fontSize = FontFixer(140);																	
			// Page 0 covers indices 0–14 (levels 1–15). Page 1 covers indices 15–29 but stops at
			// 24, so it shows levels 16–25.
			for(int i=page*15; i < 15+page*15; i++) {																// draws thumbnails of the level based on what page we're at
				// This is the slot within the page, 0–14, laid out as five columns (x%5) and three
				// rows (x/5). Level 7 on page 0 is slot 6, in column 1 and row 1, drawn at (590,
				// 470) in reference units.
				int x = i - page*15;
				// Unlocking uses keys named after the level number, such as "7unlocked". A missing
				// key counts as locked, and level 1 is always open whatever is saved.
				if(PlayerPrefs.GetInt((i + 1) + "unlocked", 0) == 0 && i != 0) {									// if the level is locked
					// Multiplying by gui_color.a keeps locked levels fading along with the rest of
					// the page.
					GUI.color = new Color(1,1,1,0.2f*gui_color.a);													// set transparency to 1/5
				}
				if (GUI.Button (Rects (340 + x%5*250, 200 + Mathf.Floor(x/5)*270, 192, 162), (i+1).ToString(), level_style)){		// draw level
					// A click on a locked level does nothing.
					if(PlayerPrefs.GetInt((i + 1) + "unlocked", 0) == 1 || i == 0) {								// if it's unlocked or the first
						// LoadAsyncScene raises this flag before its first yield, so it is already
						// set when StartCoroutine returns, and later clicks during the load don't
						// start a second one.
						if (loading == false) {																		// if it's not loading
							PlayerPrefs.SetInt ("gametype", gametype);												// save the gametype for the level scene
							// The scene is loaded by the level number as a string, "1" to "25", so
							// the build scenes must carry exactly these names. The default single
							// mode replaces the menu scene.
							StartCoroutine(LoadAsyncScene((i+1).ToString()));										// switch asynchronously to the level
						}
					}
				}
				if(gametype == 0) {																					// classic gamemode
					// The saved star count for the level, under a key such as "7star", indexes the
					// texture array directly. A missing key gives 0, and any saved count must stay
					// below star.Length.
					GUI.DrawTexture(Rects (340 + x%5*250, 370 + Mathf.Floor(x/5)*270, 192, 64), star[PlayerPrefs.GetInt((i+1) + "star")]);	// draw the appropriate star (for stars)
				} else {																							// sandbox gamemode
					// Sandbox always shows entry 4, so the star array needs at least five
					// textures.
					GUI.DrawTexture(Rects (340 + x%5*250, 370 + Mathf.Floor(x/5)*270, 192, 64), star[4]);			// this is the former snapshots
				}
				// Reset for each level so one locked level's transparency doesn't carry over to
				// the next slot.
				GUI.color = gui_color;																				// set the color back to normal
				if(i == 24) break;
			}
			if(GUI.Button (Rects(1600, 550, 110, 117), new GUIContent(), arrow_style)) {							// next page button
				// Only two pages exist, so the arrows keep page at 0 or 1, and clicks past either
				// end are ignored.
				if(page < 1) page += 1;																				// get one page further if not on last
			}
			if(GUI.Button (Rects(170, 550, 110, 117), new GUIContent(), arrow_style2)) {							// previous page button
				if(page > 0) page -= 1;																				// get one page backwards if not on first
			}
		}
		
		if (menu == 3) {																								// if we're at the credits menu
			GUI.DrawTexture(Rects (564, 600, 771, 480), Credits_menu, ScaleMode.StretchToFill, true);				// draws dialog menu's background
			if(GUI.Button (Rects(1220, 610, 68, 68), new GUIContent(), cross_style)){								// cross button to get back
				click.Play ();     																					// play the click sound
				StartCoroutine(Menu_Changer(0));																	// effect the menu changer so we go back to main menu
			}
		}
	
		// Drawn after all pages so it covers them. Nothing in this script clears loading, so the
		// overlay stays up until the scene switch.
		if (loading == true) {																							// if it's the loading screen time
			GUI.DrawTexture(Rects (350, 450, 1200, 300), loading_menu, ScaleMode.StretchToFill, true);					// draws the loading menus background
		}
		
		// After Start one of the two flags is always true, so the area opened above is closed on
		// every pass. An area left open would unbalance IMGUI's layout stack.
		if (up_scale == true || down_scale == true) {																	// if we used GUILayout in the first place
			GUILayout.EndArea();																						// end the area because it's not an global variable on GUI
		}
	}
	
	private void Update()																							// gets called every frame
	{
		if (menu == 0) {																							// if we're at the main menu
			if(Input.GetKeyDown(KeyCode.Escape)) {																	// if we hit the escape key (good for android too)
				// PlayerPrefs values changed during the session are written to disk here, before
				// the app closes.
				PlayerPrefs.Save();																					// save the settings
				Application.Quit();																					// close the game
			}
		} else {
			if(Input.GetKeyDown(KeyCode.Escape)) {																	// if we hit the escape key (good for android too)
				if (menu == 1) {																					// if we're at choosing a minigame menu
					StartCoroutine(Menu_Changer(0));																// effect the menu changer so we go back to main menu
				}
				if (menu == 2) {																					// if we're at the level menu
					StartCoroutine(Menu_Changer(1));																// effect the menu changer so we go back to minigame choosing menu
				}
				if (menu == 3) {																					// if we're in the credits menu
					StartCoroutine(Menu_Changer(0));																// effect the menu changer so we go back to main menu
				}
			}
		}
	}
	
	/// <summary>
	/// Maps a rectangle in the 1900x1200 reference layout to pixels inside the drawing area. With
	/// both constants at 0.9, Rects(775, 550, 350, 350) becomes (697.5, 495, 315, 315). It relies
	/// on Start having set the constants first.
	/// </summary>
	private Rect Rects(float x, float y, float width, float height)													// making the Rect creator a function so we can save a line of code every time
	{																												// we can't create it globally at Start() or Awake()
		x *= width_con; y *= height_con; width *= width_con; height *= height_con;									// multiplying thru constants
		return new Rect (x, y, width, height);																		// returning a Rect two lines only
	}
	
	private IEnumerator LoadAsyncScene(string i)																	// this function doesn't make a lag any time soon so it's async
	{
		AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(i);													// loads our new scene or the scene we sent thru the parameter
		while (!asyncLoad.isDone) {																					// while the scene is still loading
			loading = true;																							// this time while = true and this can only get called when we're loading something                                          
			yield return null;
		}
	}
	
	/// <summary>
	/// Fades the page contents out, switches the page while they are invisible, then fades back in.
	/// Each 0.03 alpha step waits one fixed update, so with fixedDeltaTime at 0.005 each half takes
	/// 34 steps, about 0.17 s of game time. Because 0.03 does not divide 1 evenly, alpha ends
	/// slightly below 0 and slightly above 1.
	/// </summary>
	private IEnumerator Menu_Changer(int next_menu)																	// makes the fade to black effect so we can't see the instant changing
	{
		while (gui_color.a > 0) {																					// while the color is not see through
			gui_color.a -= 0.03f;																					// make it more see through
			yield return new WaitForFixedUpdate();																	// wait until the next fixed update
		}
		// The page changes only after alpha has reached 0, so the switch is never seen. Values the
		// caller sets right after StartCoroutine, such as gametype, are already in place here,
		// because the coroutine pauses at its first yield and returns to the caller.
		menu = next_menu;																							// change the menu
		while (gui_color.a < 1) {																					// while the color is still see through
			gui_color.a += 0.03f;																					// make it less see through
			yield return new WaitForFixedUpdate();																	// wait until the next fixed update
		}
	}
	
	/// <summary>
	/// Scales a font size given for the 1900x1200 layout by the same screen dimension that drives
	/// the layout. A size of 50 becomes 45 at 1920x1080 (50*1080/1200) and 27 at 1024x768
	/// (50*1024/1900 = 26.9, rounded).
	/// </summary>
	private int FontFixer(int fontsize)																				// font fixer because GUI.style.fontsize changes when resizing the window
	{																												// while other things stay the same in the screen
		if((float)Screen.width/Screen.height < 1.5888) {															// if the screen is constant width ratio
			return (int)Mathf.Round(fontsize * (float)Screen.width/1900);											// fits where the 1900 is the reference width of the screen
		} else {																									// constant height
			return (int)Mathf.Round(fontsize * (float)Screen.height/1200);											// same with the 1200
		}
	}
	
	/// <summary>
	/// Writes the preset layout of every level, 1 to 25, as two strings per level under "snapN" and
	/// "beamN". Entries are separated by ':' and the fields inside an entry by ','. Each call
	/// overwrites whatever those keys held.
	/// </summary>
	void Saving()
	{
		PlayerPrefs.SetString ("snap1", "0,-1,-0.5:1,1,-0.5:");
		PlayerPrefs.SetString ("beam1", "1,0,-2.5,-0.5,0,0,-4,-0.5:0,1,0,-0.5,0,0,1:2,2,2.5,-0.5,0,1,4,-0.5:");
		PlayerPrefs.SetString ("snap2", "0,-3,-0.5:1,0,-0.5:2,3,-0.5:3,-4.5,2:4,-1.5,2:5,1.5,2:6,4.5,2:");
		PlayerPrefs.SetString ("beam2", "1,0,-4.5,-0.5,0,0,-6,-0.5:0,1,-1.5,-0.5,0,0,1:0,2,1.5,-0.5,0,1,2:2,3,4.5,-0.5,0,2,6,-0.5:1,4,-5.25,0.75,0,3,-6,-0.5:0,5,-3.75,0.75,0,3,0:0,6,-2.25,0.75,0,0,4:0,7,-0.75,0.75,0,4,1:0,8,0.75,0.75,0,1,5:0,9,2.25,0.75,0,5,2:0,10,3.75,0.75,0,2,6:2,11,5.25,0.75,0,6,6,-0.5:0,12,3,2,0,6,5:0,13,0,2,0,5,4:0,14,-3,2,0,4,3:");
		PlayerPrefs.SetString ("snap3", "0,-4.5,-0.5:1,5,-0.5:2,2,-0.5:3,-1.5,-0.5:4,0.5,-0.5:5,0.5,-3:6,1.5,-5.5:7,-1,-5.5:");
		PlayerPrefs.SetString ("beam3", "1,0,-5.75,-1.25,0,0,-7,-2:1,1,6.25,-1.25,0,1,7.5,-2:2,2,6.25,-0.5,0,1,7.5,-0.5:0,3,3.5,-0.5,0,1,2:1,4,-5.75,-0.5,0,0,-7,-0.5:0,5,-3,-0.5,0,0,3:0,6,-0.5,-0.5,0,3,4:0,7,1.25,-0.5,0,4,2:0,8,1.25,-1.75,0,2,5:0,9,-0.5,-1.75,0,3,5:0,10,0.5,-1.75,0,4,5:0,11,1,-4.25,0,5,6:0,12,0.25,-5.5,0,6,7:0,13,-0.25,-4.25,0,7,5:");
		PlayerPrefs.SetString ("snap4", "0,-5.5,-0.5:1,-2.5,-0.5:2,5.5,-0.5:3,2.5,-0.5:4,-3,-2.5:5,-0.5,-0.5:6,3,-2.5:7,0,-2.5:");
		PlayerPrefs.SetString ("beam4", "1,0,-7,-0.5,0,0,-8.5,-0.5:0,1,-4,-0.5,0,0,1:1,2,7,-0.5,0,2,8.5,-0.5:0,3,4,-0.5,0,2,3:0,4,-4.25,-1.5,0,0,4:1,5,-2.5,-3.5,0,4,-2,-4.5:0,6,-1.5,-0.5,0,5,1:0,7,1,-0.5,0,5,3:0,8,-1.75,-1.5,0,4,5:0,9,-2.75,-1.5,0,1,4:1,10,2,-3.5,0,6,1,-4.5:0,11,4.25,-1.5,0,6,2:0,12,2.75,-1.5,0,3,6:0,13,1.5,-2.5,0,6,7:1,14,-1,-3.5,0,7,-2,-4.5:2,15,0.5,-3.5,0,7,1,-4.5:0,16,-0.25,-1.5,0,7,5:0,17,1.25,-1.5,0,3,7:0,18,-1.5,-2.5,0,7,4:");
		PlayerPrefs.SetString ("snap5", "0,-5.5,-0.5:1,-2.5,-0.5:2,5.5,-0.5:3,2.5,-0.5:4,0,-0.5:5,7,2:6,4,2:7,1.5,2:8,-1,2:9,-4,2:10,-7,2:");
		PlayerPrefs.SetString ("beam5", "1,0,-7,-0.5,0,0,-8.5,-0.5:0,1,-4,-0.5,0,0,1:1,2,7,-0.5,0,2,8.5,-0.5:0,3,4,-0.5,0,2,3:0,4,-1.25,-0.5,0,1,4:0,5,1.25,-0.5,0,4,3:1,6,7.75,0.75,0,5,8.5,-0.5:0,7,6.25,0.75,0,5,2:0,8,4.75,0.75,0,2,6:0,9,3.25,0.75,0,6,3:0,10,2,0.75,0,3,7:0,11,0.75,0.75,0,7,4:0,12,-0.5,0.75,0,4,8:0,13,-1.75,0.75,0,8,1:0,14,-3.25,0.75,0,1,9:0,15,-4.75,0.75,0,9,0:0,16,-6.25,0.75,0,0,10:2,17,-7.75,0.75,0,10,-8.5,-0.5:0,18,-5.5,2,1,10,9:0,19,-2.5,2,1,9,8:0,20,0.25,2,1,8,7:0,21,2.75,2,1,7,6:0,22,5.5,2,1,6,5:");
		PlayerPrefs.SetString ("snap6", "0,-8,-0.5:1,-5,-0.5:2,-2,-0.5:3,1,-0.5:4,8,-0.5:5,5.5,-0.5:6,3,-0.5:7,3,-2.5:8,5.5,-2.5:9,-3.5,-2.5:10,-6,-2.5:");
		PlayerPrefs.SetString ("beam6", "1,0,-9.5,-0.5,1,0,-11,-0.5:0,1,-0.5,-0.5,1,2,3:1,2,9.5,-0.5,1,4,11,-0.5:0,3,6.75,-0.5,1,4,5:2,4,2.75,-3.5,1,7,2.5,-4.5:0,5,4.25,-2.5,1,7,8:2,6,5.75,-3.5,1,8,6,-4.5:0,7,6.75,-1.5,1,8,4:1,8,-3.25,-3.5,1,9,-3,-4.5:1,9,-6.25,-3.5,1,10,-6.5,-4.5:0,10,-4.75,-2.5,1,9,10:0,11,-7,-1.5,0,0,10:0,12,-5.5,-1.5,0,10,1:0,13,-4.25,-1.5,0,1,9:0,14,-2.75,-1.5,0,9,2:0,15,3,-1.5,0,7,6:0,16,4.25,-1.5,0,6,8:0,17,5.5,-1.5,0,8,5:0,18,-6.5,-0.5,0,0,1:0,19,-3.5,-0.5,0,1,2:0,20,4.25,-0.5,0,6,5:0,21,2,-1.5,0,3,7:0,22,2,-0.5,0,3,6:");
		PlayerPrefs.SetString ("snap7", "0,-10,-0.5:1,-7,-0.5:2,-4,-0.5:3,-1,-0.5:4,2,-0.5:5,5,-0.5:6,8,-0.5:7,10.5,-0.5:8,-10,-3.5:9,-7,-3.5:10,-4,-3.5:11,-1,-3.5:12,2,-3.5:13,5,-3.5:14,8,-3.5:15,10.5,-3.5:");
		PlayerPrefs.SetString ("beam7", "1,0,-11.5,-0.5,0,0,-13,-0.5:0,1,-8.5,-0.5,0,0,1:0,2,-5.5,-0.5,0,1,2:0,3,-2.5,-0.5,0,2,3:0,4,0.5,-0.5,0,3,4:0,5,3.5,-0.5,0,4,5:0,6,6.5,-0.5,0,5,6:0,7,9.25,-0.5,0,6,7:2,8,11.75,-0.5,0,7,13,-0.5:0,9,-10,-2,0,0,8:0,10,-7,-2,0,1,9:0,11,-4,-2,0,2,10:0,12,-1,-2,0,3,11:0,13,2,-2,0,4,12:0,14,5,-2,0,5,13:0,15,8,-2,0,6,14:0,16,10.5,-2,0,7,15:");
		PlayerPrefs.SetString ("snap8", "0,-8,-0.5:1,-6,-0.5:2,-3,-0.5:3,0,-0.5:4,3,-0.5:5,6,-0.5:6,8,-0.5:7,-9.5,2:8,-4.5,2:9,-1.5,2:10,1.5,2:11,4.5,2:12,9.5,2:");
		PlayerPrefs.SetString ("beam8", "0,0,-4.5,-0.5,0,1,2:0,1,-1.5,-0.5,0,2,3:0,2,1.5,-0.5,0,3,4:0,3,4.5,-0.5,0,4,5:1,4,-10.25,0.75,0,7,-11,-0.5:0,5,-8.75,0.75,0,7,0:0,6,-5.25,0.75,0,1,8:0,7,-3.75,0.75,0,8,2:0,8,-2.25,0.75,0,2,9:0,9,-0.75,0.75,0,9,3:0,10,0.75,0.75,0,3,10:0,11,2.25,0.75,0,10,4:0,12,-3,2,0,9,8:2,13,-0.75,2.25,0,9,0,2.5:1,14,0.75,2.25,0,10,0,2.5:0,15,3.75,0.75,0,4,11:0,16,5.25,0.75,0,11,5:0,17,3,2,0,10,11:2,18,6.5,1,0,5,7,2.5:1,19,7.5,1,0,6,7,2.5:0,20,8.75,0.75,0,6,12:2,21,10.25,0.75,0,12,11,-0.5:1,22,-7.5,1,0,0,-7,2.5:1,23,-6.5,1,0,1,-7,2.5:1,24,-9.5,-0.5,0,0,-11,-0.5:0,25,-7,-0.5,0,0,1:2,26,5.75,2.25,0,11,7,2.5:1,27,8.25,2.25,0,12,7,2.5:0,28,7,-0.5,0,5,6:2,29,9.5,-0.5,0,6,11,-0.5:2,30,-8.25,2.25,1,7,-7,2.5:1,31,-5.75,2.25,1,8,-7,2.5:0,32,0,2,1,9,10:");
		PlayerPrefs.SetString ("snap9", "0,-8.5,-0.5:1,-5.5,-0.5:2,-2.5,-0.5:3,0.5,-0.5:4,3.5,-0.5:5,8.5,-0.5:6,5.5,-0.5:7,7,2:8,4,2:9,1.5,2:10,-6.5,1.5:11,-4,1.5:12,-1,2:");
		PlayerPrefs.SetString ("beam9", "1,0,-9.75,-1.5,1,0,-11,-2.5:2,1,-9.75,-0.5,1,0,-11,-0.5:2,2,9.75,-0.5,1,5,11,-0.5:0,3,7.75,0.75,0,5,7:0,4,6.25,0.75,0,7,6:0,5,5.5,2,0,7,8:0,6,4.75,0.75,0,8,6:0,7,3.75,0.75,0,8,4:0,8,2.5,0.75,0,4,9:0,9,1,0.75,0,9,3:0,10,2.75,2,0,9,8:0,11,-7.5,0.5,0,0,10:0,12,-6,0.5,0,10,1:0,13,-5.25,1.5,0,10,11:0,14,-3.25,0.5,0,11,2:0,15,-4.75,0.5,0,11,1:0,16,-1.75,0.75,0,2,12:0,17,-0.25,0.75,0,12,3:0,18,-2.5,1.75,0,11,12:0,19,0.25,2,0,12,9:2,20,0.75,2.25,0,9,0,2.5:1,21,-0.5,2.25,0,12,0,2.5:2,22,9.75,-1.5,1,5,11,-2.5:0,23,-7,-0.5,0,0,1:0,24,-4,-0.5,0,1,2:0,25,-1,-0.5,0,2,3:0,26,2,-0.5,0,3,4:0,27,4.5,-0.5,0,4,6:0,28,7,-0.5,0,6,5:");
		PlayerPrefs.SetString ("snap10", "0,-7,-0.5:1,-3,-0.5:2,1,-0.5:3,5,-0.5:4,7,-0.5:5,-8.5,1.5:6,-4.5,1.5:7,-0.5,1.5:8,3.5,1.5:9,7,1.5:");
		PlayerPrefs.SetString ("beam10", "1,0,-9,-0.5,2,0,-11,-0.5:0,1,-5,-0.5,2,0,1:2,2,-9,-1.25,2,0,-11,-2:0,3,-1,-0.5,2,1,2:0,4,3,-0.5,2,2,3:1,5,9,-0.5,2,4,11,-0.5:2,6,9,-1.25,2,4,11,-2:0,7,6,-0.5,2,4,3:0,8,0.25,0.5,0,7,2:0,9,2.25,0.5,0,2,8:0,10,4.25,0.5,0,8,3:2,11,9,1.25,2,9,11,1:0,12,5.25,1.5,2,9,8:0,13,1.5,1.5,2,8,7:0,14,-2.5,1.5,2,7,6:0,15,-6.5,1.5,2,6,5:2,16,9,0.25,2,4,11,1:0,17,-7.75,0.5,1,5,0:0,18,-5.75,0.5,1,0,6:0,19,6,0.5,1,9,3:0,20,-3.75,0.5,0,6,1:0,21,-1.75,0.5,0,1,7:0,22,7,0.5,1,4,9:1,23,-9.75,0.5,0,5,-11,-0.5:1,24,-9.75,1.25,0,5,-11,1:");
		PlayerPrefs.SetString ("snap11", "0,-8.5,0.5:1,-4.5,0.5:2,-0.5,0.5:13,1,-2:14,10.5,0.5:15,6.5,0.5:16,2.5,0.5:21,4.5,3:27,1,3:29,-2.5,3:36,8.5,3:38,12.5,3:44,-6.5,3:46,-10.5,3:");
		PlayerPrefs.SetString ("beam11", "1,0,-10.5,0.5,2,0,-12.5,0.5:0,1,-6.5,0.5,2,0,1:0,2,-2.5,0.5,2,1,2:1,27,1,-3.5,2,13,1,-5:0,29,0.25,-0.75,2,13,2:1,30,12.5,0.5,2,14,14.5,0.5:0,31,8.5,0.5,2,14,15:0,32,4.5,0.5,2,15,16:0,33,1.75,-0.75,2,16,13:0,34,1,0.5,2,2,16:0,37,3.5,1.75,0,16,21:0,38,5.5,1.75,0,21,15:0,43,0.25,1.75,0,2,27:0,44,1.75,1.75,0,27,16:0,45,-3.5,1.75,0,1,29:0,46,-1.5,1.75,0,29,2:0,48,-0.75,3,2,29,27:0,49,2.75,3,2,27,21:0,52,7.5,1.75,0,15,36:0,53,9.5,1.75,0,36,14:0,54,11.5,1.75,0,14,38:2,55,13.5,1.75,0,38,14.5,0.5:0,56,6.5,3,2,21,36:0,57,10.5,3,2,36,38:0,60,-7.5,1.75,0,0,44:0,61,-5.5,1.75,0,44,1:1,62,-11.5,1.75,0,46,-12.5,0.5:0,63,-9.5,1.75,0,46,0:0,64,-8.5,3,2,46,44:0,65,-4.5,3,2,44,29:");
		PlayerPrefs.SetString ("snap12", "0,-8.5,0.5:1,-4.5,0.5:2,-0.5,0.5:3,3.5,0.5:4,7.5,0.5:5,10.5,0.5:");
		PlayerPrefs.SetString ("beam12", "1,0,-10.5,0.5,2,0,-12.5,0.5:0,1,-6.5,0.5,2,0,1:0,2,-2.5,0.5,2,1,2:0,3,1.5,0.5,2,2,3:0,4,5.5,0.5,2,3,4:1,5,-8,2.75,3,0,-7.5,5:2,6,8,2.75,3,4,8.5,5:1,7,-6,2.75,3,1,-7.5,5:1,8,12.5,0.5,2,5,14.5,0.5:0,9,9,0.5,2,4,5:1,10,9.5,2.75,3,5,8.5,5:");
		PlayerPrefs.SetString ("snap13", "0,-10.5,0.5:1,-7.5,0.5:2,-9.5,-2.5:3,-9.5,-5.5:4,-7,-5.5:5,-7,-2.5:6,-4,0.5:7,11,0.5:8,7,0.5:9,3,0.5:10,-1,0.5:11,5,3:12,9,3:13,13,3:14,0,2.5:");
		PlayerPrefs.SetString ("beam13", "1,0,-12,0.5,0,0,-13.5,0.5:0,1,-9,0.5,0,0,1:0,2,-10,-1,0,0,2:0,3,-9.5,-4,0,2,3:0,4,-8.25,-5.5,0,3,4:0,5,-7,-4,0,4,5:0,6,-8.25,-2.5,0,5,2:0,7,-7.25,-1,0,5,1:0,8,-5.5,-1,2,5,6:0,9,-5.75,0.5,2,6,1:1,12,13,0.5,2,7,15,0.5:0,13,9,0.5,2,7,8:0,14,5,0.5,2,8,9:0,15,1,0.5,2,9,10:2,16,-1.75,2,2,10,-2.5,3.5:0,18,6,1.75,0,11,8:0,19,8,1.75,0,8,12:0,20,10,1.75,0,12,7:0,21,12,1.75,0,7,13:2,22,14,1.75,0,13,15,0.5:1,23,-1.25,3,2,14,-2.5,3.5:0,24,2.5,2.75,3,14,11:0,25,11,3,2,12,13:0,26,1.5,1.5,2,14,9:0,27,7,3,2,11,12:0,28,-0.5,1.5,2,14,10:0,29,4,1.75,2,11,9:0,31,-8.5,-1,2,1,2:");
		PlayerPrefs.SetString ("snap14", "0,-10,0.5:1,-6,0.5:2,-2,0.5:3,2,0.5:4,6,0.5:5,10,0.5:6,12,0.5:7,-10,-2.5:8,-13,-2.5:9,11,-2.5:10,13.5,-2.5:");
		PlayerPrefs.SetString ("beam14", "1,0,-12,0.5,2,0,-14,0.5:0,1,-8,0.5,2,0,1:0,2,-4,0.5,2,1,2:0,3,0,0.5,2,2,3:0,4,4,0.5,2,3,4:0,5,8,0.5,2,4,5:0,6,11,0.5,2,5,6:2,7,13.75,0.5,2,6,15.5,0.5:1,8,-1,3.25,3,2,0,6:2,9,1,3.25,3,3,0,6:1,10,3,3.25,3,4,0,6:1,11,-3,3.25,3,1,0,6:0,12,-10,-1,2,0,7:0,13,-11.5,-2.5,2,7,8:0,14,-11.5,-1,2,8,0:0,15,10.5,-1,1,5,9:0,16,12.25,-2.5,1,9,10:0,17,11.5,-1,1,9,6:0,18,12.75,-1,2,6,10:");
		PlayerPrefs.SetString ("snap15", "0,-10.5,0.5:2,-6.5,0.5:3,-2.5,0.5:4,1.5,0.5:5,5.5,0.5:6,11.5,0.5:7,8.5,0.5:9,-4,-1.5:12,-2.5,-4:13,-5.5,-4:15,-7,-5.5:16,-4,-5.5:17,-1,-5.5:");
		PlayerPrefs.SetString ("beam15", "1,0,-12.5,0.5,2,0,-14.5,0.5:0,2,-8.5,0.5,2,0,2:0,3,-4.5,0.5,2,2,3:0,4,-0.5,0.5,2,3,4:0,5,3.5,0.5,2,4,5:1,6,13.5,0.5,2,6,15.5,0.5:0,7,10,0.5,2,6,7:0,8,7,0.5,2,7,5:0,9,-5.25,-0.5,0,2,9:0,11,-3.25,-0.5,0,3,9:0,12,-3.25,-2.75,0,9,12:0,13,-4,-4,0,12,13:0,14,-4.75,-2.75,0,13,9:0,15,-6.25,-4.75,0,13,15:0,16,-5.5,-5.5,0,15,16:0,17,-2.5,-5.5,0,16,17:0,18,-1.75,-4.75,0,17,12:0,19,-3.25,-4.75,0,12,16:0,20,-4.75,-4.75,0,16,13:");
		PlayerPrefs.SetString ("snap16", "0,-12,0.5:1,-8,0.5:2,-4,0.5:3,-14,3:4,-10,3:5,-6,3:6,12.5,0.5:7,8.5,0.5:8,4.5,0.5:9,-1,0.5:10,0.5,0.5:11,-2,-3.5:12,-5,-1:13,2,-3.5:14,5,-1:15,6.5,3:16,10.5,3:17,14.5,3:18,-2,3:19,2.5,3:");
		PlayerPrefs.SetString ("beam16", "1,0,-14,0.5,2,0,-16,0.5:0,1,-10,0.5,2,0,1:0,2,-6.5,-0.25,2,1,12:0,3,-6,0.5,2,2,1:0,4,-3.5,-2.25,2,12,11:0,5,3.5,-2.25,2,13,14:0,6,2.5,0.5,2,8,10:0,7,-0.25,0.5,2,10,9:0,8,-2.5,0.5,2,9,2:1,9,-15,1.75,0,3,-16,0.5:0,10,-13,1.75,0,3,0:0,11,-11,1.75,0,0,4:0,12,-9,1.75,0,4,1:0,13,-7,1.75,0,1,5:0,14,-5,1.75,0,5,2:0,15,5.5,1.75,0,8,15:0,16,7.5,1.75,0,15,7:0,17,9.5,1.75,0,7,16:0,18,11.5,1.75,0,16,6:0,19,13.5,1.75,0,6,17:2,20,15.5,1.75,0,17,16.5,0.5:0,21,6.5,0.5,2,8,7:0,22,10.5,0.5,2,7,6:2,23,14.5,0.5,2,6,16.5,0.5:0,24,6.75,-0.25,2,14,7:0,25,-1.5,-1.5,2,9,11:0,26,1.25,-1.5,2,10,13:0,27,-12,3,2,3,4:0,28,-8,3,2,4,5:0,29,8.5,3,2,15,16:0,30,12.5,3,2,16,17:0,31,2.75,-0.25,3,10,14:0,32,0,-3.5,2,11,13:0,33,-3,-0.25,3,12,9:0,34,-4,3,2,5,18:0,35,-3,1.75,0,2,18:0,36,-1.5,1.75,0,18,9:0,37,4.5,3,2,19,15:0,38,3.5,1.75,0,19,8:0,39,1.5,1.75,0,10,19:0,40,-4.5,-0.25,1,12,2:0,41,4.75,-0.25,1,14,8:");
		PlayerPrefs.SetString ("snap17", "0,-9.5,2.5:1,-5.5,2.5:2,-1.5,2.5:3,2.5,2.5:4,6.5,2.5:5,10.5,2.5:");
		PlayerPrefs.SetString ("beam17", "1,0,-11.5,2.5,2,0,-13.5,2.5:0,1,-7.5,2.5,2,0,1:0,2,-3.5,2.5,2,1,2:0,3,0.5,2.5,2,2,3:0,4,4.5,2.5,2,3,4:0,5,8.5,2.5,2,4,5:2,6,12.25,2.5,2,5,14,2.5:1,7,-0.75,4.5,2,2,0,6.5:");
		PlayerPrefs.SetString ("snap18", "0,-14,2.5:1,-10,2.5:2,-6,2.5:3,-2,2.5:4,2,2.5:5,6,2.5:6,10,2.5:7,14,2.5:8,-8.5,-3.5:9,-11.5,-3.5:10,10.5,-0.5:11,13.5,-0.5:12,13.5,-3.5:13,-11.5,0:14,-8.5,0:15,-10,-1.5:16,1.5,0:17,-1.5,0:18,0,-2:19,-1.5,-3.5:20,1.5,-3.5:21,9.5,0.5:22,13,1:23,11,-3.5:");
		PlayerPrefs.SetString ("beam18", "1,0,-16,2.5,2,0,-18,2.5:0,1,-12,2.5,2,0,1:0,2,-8,2.5,2,1,2:0,3,-4,2.5,2,2,3:0,4,0,2.5,2,3,4:0,5,4,2.5,2,4,5:0,6,8,2.5,2,5,6:0,7,12,2.5,2,6,7:2,8,16,2.5,2,7,18,2.5:0,9,13.5,-2,0,12,11:0,10,-10.75,1.25,1,1,13:0,11,-9.25,1.25,1,1,14:0,12,-7.25,1.25,2,14,2:0,13,-12.75,1.25,2,13,0:0,14,-10,0,1,13,14:0,15,-9.25,-0.75,1,14,15:0,16,-10.75,-0.75,1,15,13:0,17,-10.75,-2.5,1,15,9:0,18,-9.25,-2.5,1,15,8:0,19,-10,-3.5,1,9,8:0,20,-0.75,-1,1,17,18:0,21,-0.75,-2.75,1,18,19:0,22,0.75,-2.75,1,20,18:0,23,0.75,-1,1,18,16:0,24,0,0,1,16,17:0,25,-1.75,1.25,1,3,17:0,26,1.75,1.25,1,4,16:0,27,0.25,1.25,2,17,4:0,28,7.75,1.5,2,5,21:0,29,11.5,1.75,2,6,22:0,30,10,0,1,21,10:0,31,11.25,0.75,2,21,22:0,32,12,-0.5,0,10,11:0,33,13.25,0.25,0,11,22:0,34,13.5,1.75,0,22,7:0,35,9.75,1.5,0,21,6:0,36,11.75,0.25,0,10,22:0,37,0,-3.5,0,19,20:0,38,10.75,-2,1,10,23:0,39,12.25,-2,2,11,23:0,40,12.25,-3.5,0,23,12:");
		PlayerPrefs.SetString ("snap19", "0,-7.5,2.5:1,-3.5,2.5:2,0.5,2.5:3,4.5,2.5:4,8.5,2.5:5,12.5,2.5:6,16.5,2.5:7,10.5,5.5:8,14.5,5.5:9,18.5,5.5:10,2.5,5.5:11,-1.5,5.5:12,-5.5,5.5:13,-9.5,5.5:14,6.5,5.5:");
		PlayerPrefs.SetString ("beam19", "1,0,-9.5,2.5,2,0,-11.5,2.5:0,1,-5.5,2.5,2,0,1:0,2,-1.5,2.5,2,1,2:0,3,2.5,2.5,2,2,3:0,4,6.5,2.5,2,3,4:0,5,10.5,2.5,2,4,5:0,6,14.5,2.5,2,5,6:2,7,18.5,2.5,2,6,20.5,2.5:0,8,9.5,4,2,4,7:0,9,11.5,4,2,7,5:0,10,13.5,4,2,5,8:0,11,15.5,4,2,8,6:0,12,17.5,4,2,6,9:2,13,19.5,4,2,9,20.5,2.5:0,14,3.5,4,2,3,10:0,15,1.5,4,2,10,2:0,16,-0.5,4,2,2,11:0,17,-2.5,4,2,11,1:0,18,-4.5,4,2,1,12:0,19,-6.5,4,2,12,0:0,20,-8.5,4,2,0,13:2,21,-10.5,4,2,13,-11.5,2.5:0,22,-7.5,5.5,2,13,12:0,23,-3.5,5.5,2,12,11:0,24,0.5,5.5,2,11,10:0,25,5.5,4,2,14,3:0,26,7.5,4,2,14,4:0,27,8.5,5.5,2,14,7:0,28,12.5,5.5,2,7,8:0,29,16.5,5.5,2,8,9:1,30,5.5,6.25,4,14,4.5,7:1,31,3.5,6.25,4,10,4.5,7:1,32,7.5,6.25,3,7,4.5,7:1,33,1.5,6.25,3,11,4.5,7:");
		PlayerPrefs.SetString ("snap20", "0,-7.5,2.5:1,-3.5,2.5:2,0.5,2.5:3,4.5,2.5:4,8.5,2.5:5,12.5,2.5:6,16.5,2.5:7,-9.5,5:8,-5.5,5:9,-1.5,5:10,10.5,5:11,14.5,5:12,18.5,5:13,4.5,1:14,3,-0.5:15,6,-0.5:16,6.5,-5:17,2.5,-5:18,4.5,-2.5:");
		PlayerPrefs.SetString ("beam20", "1,0,-9.5,2.5,2,0,-11.5,2.5:0,1,-5.5,2.5,2,0,1:0,2,-1.5,2.5,2,1,2:0,3,2.5,2.5,2,2,3:0,4,6.5,2.5,2,3,4:0,5,10.5,2.5,2,4,5:0,6,14.5,2.5,2,5,6:2,7,18.5,2.5,2,6,20.5,2.5:0,8,-8.5,3.75,0,7,0:0,9,-6.5,3.75,0,0,8:0,10,-4.5,3.75,0,8,1:0,11,-2.5,3.75,0,1,9:0,12,11.5,3.75,0,10,5:0,13,13.5,3.75,0,5,11:0,14,15.5,3.75,0,11,6:0,15,17.5,3.75,0,6,12:0,16,16.5,5,2,12,11:0,17,12.5,5,2,11,10:0,18,-3.5,5,2,9,8:0,19,-7.5,5,2,8,7:1,20,-10.5,7,4,7,-11.5,9:1,21,19.5,7,4,12,20.5,9:0,22,6.5,1.75,2,13,4:0,23,2.5,1.75,2,13,2:0,24,4.5,-0.5,1,14,15:0,25,5.25,0.25,1,15,13:0,26,3.75,0.25,1,13,14:0,27,4.5,1.75,1,3,13:1,28,-6.5,7,4,9,-11.5,9:2,29,15.5,7,4,10,20.5,9:0,30,2.75,-2.75,3,14,17:0,31,6.25,-2.75,3,16,15:0,32,4.5,-5,2,17,16:0,33,1.75,1,2,2,14:0,34,7.25,1,2,15,4:0,35,3.75,-1.5,2,14,18:0,36,5.25,-1.5,2,18,15:0,37,5.5,-3.75,2,18,16:0,38,3.5,-3.75,2,18,17:0,39,1.5,3.75,3,9,3:0,40,7.5,3.75,3,3,10:0,41,-0.5,3.75,0,9,2:0,42,9.5,3.75,0,4,10:2,43,19.5,3.75,0,12,20.5,2.5:1,44,-10.5,3.75,0,7,-11.5,2.5:1,45,-8.5,7,3,8,-11.5,9:2,46,17.5,7,3,11,20.5,9:");
		PlayerPrefs.SetString ("snap21", "0,-9.5,5:1,-5.5,5:2,-1.5,5:3,9,5:4,5,5:5,1.5,5:6,-9.5,-4:7,-5.5,-4:8,-1.5,-4:9,2.5,-4:10,6.5,-4:11,10.5,-4:");
		PlayerPrefs.SetString ("beam21", "1,0,-11.5,5,2,0,-13.5,5:0,1,-7.5,5,2,0,1:0,2,-3.5,5,2,1,2:1,3,11,5,2,3,13,5:0,4,7,5,2,3,4:0,5,3.25,5,2,4,5:0,6,0,5,2,5,2:1,7,-11.5,8.5,4,0,-13.5,12:1,8,-9.5,8.5,4,1,-13.5,12:1,9,11,8.5,4,3,13,12:1,10,9,8.5,4,4,13,12:1,11,-11.5,-4,2,6,-13.5,-4:0,12,-7.5,-4,2,6,7:0,13,-3.5,-4,2,7,8:0,14,0.5,-4,2,8,9:0,15,4.5,-4,2,9,10:0,16,8.5,-4,2,10,11:2,17,12.25,-4,2,11,14,-4:1,18,11.75,0.5,4,11,13,5:1,19,9.75,0.5,4,10,13,5:1,20,-11.5,0.5,4,6,-13.5,5:0,21,-7.5,0.5,4,0,7:");
		PlayerPrefs.SetString ("snap22", "0,-9.5,6:1,-5.5,6:2,-1.5,6:3,2.5,6:4,6.5,6:5,10.5,6:6,14.5,6:7,-9.5,-6:8,-5.5,-6:9,-1.5,-6:10,2.5,-6:11,6.5,-6:12,10.5,-6:13,14.5,-6:14,17.5,-6:15,17,6:16,3,4:17,-6,4:18,-2.5,3.5:19,1.5,2:20,0.5,4:21,7,4:22,11,4:23,6.5,2:24,7.5,2.5:25,15,4.5:26,18,5:27,-10,4:28,19.5,3.5:29,19.5,-9.5:30,14.5,-7.5:");
		PlayerPrefs.SetString ("beam22", "1,0,-11.5,6,2,0,-13.5,6:0,1,-7.5,6,2,0,1:0,2,-3.5,6,2,1,2:0,3,0.5,6,2,2,3:0,4,4.5,6,2,3,4:0,5,8.5,6,2,4,5:0,6,12.5,6,2,5,6:1,7,-11.5,-6,2,7,-13.5,-6:0,8,-7.5,-6,2,7,8:0,9,-3.5,-6,2,8,9:0,10,0.5,-6,2,9,10:0,11,4.5,-6,2,10,11:0,12,8.5,-6,2,11,12:0,13,12.5,-6,2,12,13:0,14,16,-6,2,13,14:2,15,18.5,-6,2,14,19.5,-6:1,16,2.75,-3,4,10,3,0:1,17,4.75,-3,4,11,3,0:1,18,0.75,-3,3,9,3,0:1,19,6.75,-3,3,12,3,0:0,20,15.75,6,2,6,15:2,21,18.25,6,2,15,19.5,6:0,22,4.75,5,2,16,4:0,23,-7.75,5,2,0,17:0,24,-2,4.75,5,2,18:0,25,-0.5,2.75,2,18,19:0,26,2.25,3,5,16,19:0,27,1.75,4,5,16,20:0,28,-1,3.75,5,20,18:0,29,-0.5,5,5,2,20:0,30,1.5,5,5,20,3:0,31,1,3,5,20,19:0,32,5,4,2,16,21:0,33,8.75,5,2,21,5:0,34,12.75,5,2,6,22:0,35,10.75,5,2,5,22:0,36,9,4,5,21,22:1,37,4.75,1,2,23,3,0:0,38,9.25,3.25,5,22,24:0,39,7,2.25,5,24,23:0,40,6.75,3,5,23,21:0,41,7.25,3.25,5,21,24:0,42,4.75,3,5,23,16:0,43,13,4.25,2,22,25:0,44,16.5,4.75,2,25,26:0,45,-8,4,5,17,27:2,46,-11.75,5,2,27,-13.5,6:2,47,19.5,4.75,2,28,19.5,6:0,48,18.5,-7.75,2,14,29:2,49,19.5,-7.75,2,29,19.5,-6:0,50,12.5,-6.75,2,12,30:0,51,14.5,-6.75,2,13,30:0,52,16,-6.75,5,30,14:2,53,2.25,1,1,19,3,0:0,54,2.75,5,1,3,16:0,55,6.75,5,1,4,21:0,56,18.75,4.25,1,26,28:0,57,-4.25,3.75,2,17,18:0,58,-9.75,5,1,0,27:0,59,-5.75,5,0,1,17:0,60,-4,4.75,5,1,18:2,61,3,2,5,16,3,0:0,62,14.75,5.25,0,6,25:0,63,16,5.25,0,25,15:0,64,17.5,5.5,0,15,26:2,65,18.75,5.5,0,26,19.5,6:");
		PlayerPrefs.SetString ("snap23", "0,-18,2.5:1,-14,2.5:2,-10,2.5:3,-6,2.5:4,-2,2.5:5,2,2.5:6,6,2.5:7,10,2.5:8,14,2.5:9,18,2.5:10,20.5,2.5:11,-8,5:12,-4,5:13,0,5:14,4,5:15,8,5:16,12,5:17,16,5:18,19.5,5:19,21.5,5:20,-22,-0.5:21,-18.5,1:22,22.5,0.5:");
		PlayerPrefs.SetString ("beam23", "0,0,-7,3.75,0,11,3:0,1,-5,3.75,0,3,12:0,2,-3,3.75,0,12,4:0,3,3,3.75,0,5,14:0,4,5,3.75,0,14,6:0,5,7,3.75,0,6,15:0,6,9,3.75,0,15,7:0,7,11,3.75,0,7,16:0,8,13,3.75,0,16,8:0,9,15,3.75,0,8,17:0,10,17,3.75,0,17,9:0,11,20.5,5,5,19,18:0,12,17.75,5,5,18,17:0,13,14,5,5,17,16:0,14,10,5,5,16,15:0,15,6,5,5,15,14:0,16,2,5,5,14,13:0,17,-2,5,5,13,12:0,18,-6,5,5,12,11:1,19,14,6.5,4,17,12,8:1,20,10,6.5,4,15,12,8:1,21,2,6.5,4,14,0,8:1,22,-2,6.5,4,12,0,8:1,23,-10,6.5,4,11,-12,8:1,24,-22,1,2,20,-22,2.5:0,25,-20.25,0.25,2,20,21:2,26,-20.25,1.75,2,21,-22,2.5:1,27,22.5,1.5,2,22,22.5,2.5:0,28,21.5,1.5,2,22,10:0,29,20.25,1.5,4,9,22:0,30,-14.25,1.75,4,2,21:0,31,18.25,1.5,4,8,22:1,32,12,6.5,4,16,12,8:1,33,0,6.5,4,13,0,8:1,34,-4,6.5,3,11,0,8:1,35,4,6.5,3,15,0,8:0,36,16,2.5,5,8,9:0,37,19.25,2.5,5,9,10:2,38,21.5,2.5,5,10,22.5,2.5:0,39,-12,2.5,5,1,2:0,40,-16,2.5,5,1,0:0,41,-18.25,1.75,5,0,21:2,42,-20,2.5,5,0,-22,2.5:0,43,18.75,3.75,5,9,18:0,44,20,3.75,5,18,10:0,45,21,3.75,5,10,19:2,46,22,3.75,5,19,22.5,2.5:1,47,15.75,6.5,3,18,12,8:0,48,-1,3.75,5,13,4:0,49,1,3.75,5,13,5:0,50,8,2.5,5,6,7:0,51,12,2.5,5,7,8:0,52,-8,2.5,5,2,3:0,53,-4,2.5,5,3,4:0,54,0,2.5,5,4,5:0,55,4,2.5,5,5,6:1,56,-11,5.25,4,2,-12,8:1,57,-13,5.25,4,1,-12,8:1,58,-15,5.25,3,0,-12,8:");
		PlayerPrefs.SetString ("snap24", "0,-18,2.5:1,-14,2.5:2,-10,2.5:3,-6,2.5:4,-2,2.5:5,2,2.5:6,6,2.5:7,18.5,2.5:8,14.5,2.5:9,9,2.5:10,12,2.5:11,-3.5,-0.5:12,-1.5,-4:13,-5.5,-4:14,-3.5,-7.5:15,-1.5,-10.5:16,-5.5,-10.5:17,0,-7.5:18,-7.5,-7.5:19,0.5,-0.5:20,-7.5,-0.5:21,-18.5,0.5:22,-15,0.5:23,4.5,0:24,5.5,0:25,11.5,0:26,9,0:27,15.5,0.5:28,13.5,-3:29,16,-5:30,12,-5:31,14.5,-8:32,16.5,-10.5:33,12.5,-10.5:34,18,-8:35,10.5,-8:36,-15.5,-2.5:37,-12.5,-2.5:38,-14,-6:39,-11.5,-9:40,-15.5,-9:41,-12,-10.5:42,-16,-10.5:43,-12,0.5:44,16.5,-2:");
		PlayerPrefs.SetString ("beam24", "1,0,-20,2.5,2,0,-22,2.5:0,1,-16,2.5,2,0,1:0,2,-12,2.5,2,1,2:0,3,-8,2.5,2,2,3:0,4,-4,2.5,2,3,4:0,5,0,2.5,2,4,5:0,6,4,2.5,2,5,6:1,7,20.5,2.5,2,7,22.5,2.5:0,8,16.5,2.5,2,7,8:0,9,13.25,2.5,2,10,8:0,10,-4.75,1,2,3,11:0,11,-2.75,1,2,4,11:0,12,-2.5,-2.25,2,11,12:0,13,-4.5,-2.25,2,11,13:0,14,-3.5,-4,2,13,12:0,15,-2.5,-5.75,2,12,14:0,16,-4.5,-5.75,2,13,14:0,17,-2.5,-9,2,14,15:0,18,-3.5,-10.5,2,15,16:0,19,-4.5,-9,2,16,14:0,20,-1.75,-7.5,2,14,17:0,21,-0.75,-5.75,2,17,12:0,22,-0.75,-9,2,17,15:0,23,-6.5,-9,2,16,18:0,24,-5.5,-7.5,2,18,14:0,25,-6.5,-5.75,2,18,13:0,26,-0.5,-2.25,2,12,19:0,27,-1.5,-0.5,2,19,11:0,28,-0.75,1,2,4,19:0,29,1.25,1,2,19,5:0,30,-6.5,-2.25,2,13,20:0,31,-5.5,-0.5,2,20,11:1,32,-20.25,1.5,2,21,-22,2.5:0,33,-16.5,1.5,2,0,22:0,34,2.5,-0.25,2,19,23:0,35,13,1.25,2,8,25:0,36,7.25,0,2,26,24:0,37,3.25,1.25,2,23,5:0,38,13.5,0.25,2,25,27:0,39,17,1.5,2,7,27:0,40,14.5,-1.25,2,27,28:0,41,12.5,-1.5,2,25,28:0,42,14,-5,2,29,30:0,43,13.25,-6.5,2,30,31:0,44,15.25,-6.5,2,29,31:0,45,14.5,-10.5,2,32,33:0,46,13.5,-9.25,2,33,31:0,47,17,-6.5,2,29,34:0,48,16.25,-8,2,34,31:0,49,17.25,-9.25,2,34,32:0,50,11.5,-9.25,2,33,35:0,51,12.5,-8,2,35,31:0,52,11.25,-6.5,2,35,30:0,53,-17,-1,2,21,36:0,54,-14,-2.5,2,36,37:0,55,-13.75,-1,2,22,37:0,56,-13.25,-4.25,2,37,38:0,57,-14.75,-4.25,2,36,38:0,58,-12.75,-7.5,2,38,39:0,59,-14.75,-7.5,2,38,40:0,60,-13.5,-9,2,40,39:0,61,-14,-10.5,2,41,42:0,62,-13.75,-9.75,5,40,41:0,63,9,1.25,1,9,26:0,64,11.75,1.25,1,10,25:0,65,15,1.5,1,8,27:0,66,-18.25,1.5,0,0,21:0,67,-14.5,1.5,0,1,22:0,68,-15.25,-1,1,22,36:0,69,-6.75,1,2,20,3:0,70,10.5,2.5,1,9,10:0,71,5,0,0,23,24:0,72,5.75,1.25,0,6,24:0,73,5.25,1.25,0,23,6:0,74,7.25,1.25,2,9,24:0,75,10.5,1.25,2,10,26:0,76,-12.25,-1,1,37,43:0,77,-13.5,0.5,1,43,22:0,78,-13,1.5,0,1,43:0,79,-11,1.5,0,43,2:0,80,-16.75,0.5,2,21,22:0,81,-11.75,-9.75,0,41,39:0,82,15.5,-9.25,2,31,32:0,83,12.75,-4,1,30,28:0,84,14.75,-4,2,28,29:0,85,10.25,0,0,26,25:0,86,7.5,2.5,1,6,9:0,87,-8.75,1,2,20,2:0,88,-15.75,-9.75,1,40,42:0,89,15,-2.5,1,28,44:0,90,16.25,-3.5,1,44,29:0,91,16,-0.75,1,27,44:");
		PlayerPrefs.SetString ("snap25", "0,-18,2.5:1,-14,2.5:2,-10,2.5:3,-6,2.5:4,-2,2.5:5,2,2.5:6,6,2.5:7,10,2.5:8,14,2.5:9,18,2.5:10,-20,5:11,-8,5:12,-4,5:13,0,5:14,4,5:15,8,5:16,12,5:17,16,5:18,20,5:19,-3.5,-4.5:20,3.5,-4.5:21,0,-4.5:22,4,-0.5:23,-3.5,-0.5:24,0,-0.5:25,0,-6.5:26,-22,1:27,-15.5,0.5:28,-12,0.5:29,-8,0.5:30,-6,-0.5:31,-18,1:32,-16,6:33,-12,6:34,-3.5,-2:");
		PlayerPrefs.SetString ("beam25", "0,0,-4,2.5,2,3,4:0,1,0,2.5,2,4,5:0,2,4,2.5,2,5,6:0,3,8,2.5,2,6,7:0,4,12,2.5,2,7,8:0,5,16,2.5,2,8,9:2,6,20,2.5,2,9,22,2.5:0,7,1,3.75,0,13,5:0,8,3,3.75,0,5,14:0,9,5,3.75,0,14,6:0,10,-6,5,2,11,12:0,11,-2,5,2,12,13:0,12,2,5,2,13,14:0,13,6,5,2,14,15:0,14,10,5,2,15,16:0,15,14,5,2,16,17:0,16,18,5,2,17,18:0,17,1.75,-4.5,5,21,20:0,18,3.75,-2.5,5,20,22:0,19,5,1,5,22,6:0,20,3,1,5,5,22:0,21,-2.75,1,5,23,4:0,22,-4.75,1,5,3,23:0,23,-1.75,-0.5,5,23,24:0,24,0,-2.5,5,24,21:0,25,2,-0.5,5,24,22:0,26,1,1,5,24,5:0,27,-1,1,5,4,24:2,28,1.75,-7.5,5,25,3.5,-8.5:2,29,-1.75,-7.5,5,25,-3.5,-8.5:0,30,1.75,-2.5,3,24,20:1,31,-22,1.75,0,26,-22,2.5:0,32,-16.75,1.5,0,0,27:0,33,-14.75,1.5,0,27,1:0,34,-13,1.5,0,1,28:0,35,-13.75,0.5,5,27,28:0,36,-10,0.5,5,28,29:0,37,-6,1,5,30,3:0,38,-20,1,5,26,31:0,39,-18,1.75,5,0,31:0,40,-16.75,0.75,5,31,27:1,41,-20,2.5,5,0,-22,2.5:0,42,-16,2.5,5,0,1:0,43,-12,2.5,5,1,2:0,44,-8,2.5,5,2,3:1,45,-20,1.75,4,31,-22,2.5:0,46,-19,3.75,2,10,0:0,47,7,3.75,2,6,15:0,48,9,3.75,2,15,7:0,49,19,3.75,5,9,18:0,50,11,3.75,5,7,16:0,51,13,3.75,5,16,8:2,52,21,3.75,2,18,22,2.5:0,53,15,3.75,2,8,17:0,54,17,3.75,2,17,9:2,55,-21,3.75,5,10,-22,2.5:0,56,-11,1.5,1,28,2:0,57,-9,3.75,1,2,11:0,58,-9,1.5,1,2,29:0,59,-7,1.5,1,29,3:0,60,-7,0,1,29,30:0,61,-4.75,-0.5,1,30,23:0,62,-17,4.25,2,0,32:0,63,-15,4.25,2,32,1:0,64,-13,4.25,2,1,33:0,65,-11,4.25,2,33,2:0,66,-10,5.5,5,33,11:0,67,-14,6,5,33,32:0,68,-18,5.5,5,32,10:0,69,-7,3.75,2,11,3:0,70,-5,3.75,2,3,12:0,71,-3,3.75,2,12,4:0,72,-1,3.75,2,4,13:0,73,-4.75,-1.25,5,30,34:0,74,-3.5,-1.25,5,34,23:0,75,-1.75,-1.25,5,34,24:0,76,-3.5,-3.25,5,34,19:0,77,-1.75,-3.25,5,34,21:2,78,-3.5,-6.5,5,19,-3.5,-8.5:0,79,-1.75,-5.5,5,19,25:0,80,-1.75,-4.5,5,21,19:0,81,0,-5.5,5,21,25:0,82,1.75,-5.5,5,25,20:2,83,3.5,-6.5,5,20,3.5,-8.5:");
	}
}
