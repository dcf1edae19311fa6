namespace Resources
{
    internal partial class StringCache
    {
        // The text of every accessor in index order (a moved text stands last); Data holds their UTF-8 bytes.
        private static readonly string[] Table =
        {
            "categories", // GetText0
            "page_next", // GetText1
            "page_prev", // GetText2
            "none", // GetText3
            "theme_next", // GetText4
            "theme_prev", // GetText5
            "sw_", // GetText6
            "buttons.json", // GetText7
            "Elgato", // GetText8
            "StreamDeck", // GetText9
            "Plugins", // GetText10
            "com.dalsalor.simhub.sdPlugin", // GetText11
            "pack://application:,,,/SydeVio;component/Images/DashPagePreviews/", // GetText12
            ".jpg", // GetText13
            "✓", // GetText14
            "Click to add or remove this page", // GetText15
            " of ", // GetText16
            " pages selected", // GetText17
            "All ", // GetText18
            "Your ", // GetText19
            " dash with ", // GetText20
            " pages", // GetText21
            " page", // GetText22
            " was saved to your Desktop. Double-click the file to import it into SimHub, then select it from the Dash Studio list.", // GetText23
            "Exported ", // GetText24
            "iflag.png", // GetText25
            "LED Flag", // GetText26
            "8x8 flag display", // GetText27
            "https://www.dalsalor.com/products/iflag-matrix", // GetText28
            "iflag-pro-cover.png", // GetText29
            "iFlag Pro", // GetText30
            "Dashboard for SimHub", // GetText31
            "https://www.dalsalor.com/products/iflagpro-dash", // GetText32
            "rl-cover.png", // GetText33
            "Racelogic Dashboard", // GetText34
            "Lap timing & telemetry", // GetText35
            "https://www.dalsalor.com/products/racelogic-dashboard-v2?utm_source=simhub&utm_medium=plugin&utm_campaign=home", // GetText36
            "slim.png", // GetText37
            "SlimSteer Flag", // GetText38
            "Wheel-mounted flag LEDs", // GetText39
            "https://www.dalsalor.com/products/slimsteer-flag-leds?utm_source=simhub&utm_medium=plugin&utm_campaign=home", // GetText40
            "pack://application:,,,/SydeVio;component/Images/Downloads/", // GetText41
            "View product page", // GetText42
            "Open ", // GetText43
            " in your web browser.", // GetText44
            "\n\nOpen Licence on the Home page to activate your key.", // GetText45
            "DalsaLor licence needed", // GetText46
            "Racelogic", // GetText47
            "no features", // GetText48
            " · ", // GetText49
            "Not activated", // GetText50
            "Activated and valid", // GetText51
            "Enter your activation key to unlock the iFlag Pro and the Racelogic pages.", // GetText52
            "Unlocked: ", // GetText53
            " — Order no. ", // GetText54
            "Activate licence", // GetText55
            "Manage", // GetText56
            "DalsaLor Licence", // GetText57
            "pack://application:,,,/SydeVio;component/Images/Dialogs/dalsalor-icon.png", // GetText58
            "Activate your licence", // GetText59
            "Your licence is valid", // GetText60
            "Paste the activation key from your order e-mail and press Activate. Keys start with SW1- and are checked on this PC - no internet connection needed.", // GetText61
            "", // GetText62
            "Consolas", // GetText63
            "Paste your activation key", // GetText64
            "Deactivate", // GetText65
            "Close", // GetText66
            "Activate", // GetText67
            "Pro Dash", // GetText68
            "The iFlag Pro dash is not unlocked. Activate a licence that includes iFlag Pro to build the dash.", // GetText69
            "iFlag Pro dash kit", // GetText70
            "DalsaLor Plugin was updated. Download your profiles and dashes again so that they get the new features of this version.", // GetText71
            "Open the page of each DalsaLor product you use in the DalsaLor Plugin and download its profile or dash again. When SimHub asks, choose Replace.", // GetText72
            "Install update v", // GetText73
            "Setup", // GetText74
            ": ", // GetText75
            "%", // GetText76
            "Status", // GetText77
            "SD Layout", // GetText78
            "Editor failed: ", // GetText79
            "Downloading update ", // GetText80
            "…", // GetText81
            "Version ", // GetText82
            " will install when you close the game.", // GetText83
            "Restarting SimHub…", // GetText84 (moved)
            "Retry the install of v", // GetText85
            "Flags", // GetText86
            "Spotter", // GetText87
            "Themes", // GetText88
            "Font", // GetText89
            "Device", // GetText90
            "Home", // GetText91
            "iFlag", // GetText92
            "RPM", // GetText93
            "SlimSteer", // GetText94
            "Keymap", // GetText95
            "Logs", // GetText96
            "-", // GetText97
            "DalsaLor", // GetText98
            "Password needed", // GetText99
            "Advanced settings", // GetText100
            "This page is for advanced users. Enter the password to see it.", // GetText101
            "Wrong password, please try again.", // GetText102
            "Cancel", // GetText103
            "Unlock", // GetText104
            "Bd", // GetText105
            "NavBtn", // GetText106
            "NavBtnActive", // GetText107
            "https://dalsalor.com", // GetText108
            "https://www.youtube.com/@DalsaLorRacing/videos", // GetText109
            "https://discord.gg/DalsaLorHQ", // GetText110
            "https://www.facebook.com/groups/dalsalorracing", // GetText111
            "https://www.dalsalor.com/support/guides/a-complete-user-guide-to-the-dalsalor-plugin?utm_source=simhub&utm_medium=plugin&utm_campaign=plugin_links", // GetText112
            "https://www.dalsalor.com/support/guides/how-to-set-up-an-iflag-matrix?utm_source=simhub&utm_medium=plugin&utm_campaign=plugin_links", // GetText113
            "https://www.dalsalor.com/support/contact/?utm_source=simhub&utm_medium=plugin", // GetText114
            "https://www.dalsalor.com/support/guides/installing-the-streamdeck-plugin?utm_source=simhub&utm_medium=plugin&utm_campaign=plugin_links", // GetText115
            "https://www.dalsalor.com/support/videos/iflag-matrix-setup-flags-spotter-and-gear-display?utm_source=simhub&utm_medium=plugin&utm_campaign=plugin_links", // GetText116
            "https://www.dalsalor.com/support/faq?utm_source=simhub&utm_medium=plugin&utm_campaign=plugin_faq", // GetText117
            "https://www.dalsalor.com/support/videos/rpm-lights-and-slimsteer-led-profiles-walkthrough?utm_source=simhub&utm_medium=plugin&utm_campaign=plugin_links", // GetText118
            "https://www.dalsalor.com/support/videos/iflag-pro-and-racelogic-dash-packages-walkthrough?utm_source=simhub&utm_medium=plugin&utm_campaign=plugin_links", // GetText119
            "Enabled", // GetText120
            "Click to preview on the flag", // GetText121
            "CHEQUERED", // GetText122
            "SC", // GetText123
            "S", // GetText124
            "C", // GetText125
            "BLACK", // GetText126
            "MEATBALL", // GetText127
            "Left", // GetText128
            "Right", // GetText129
            "Turn on", // GetText130
            "Error", // GetText131
            "DalsaLor RPM & Slim Flags", // GetText132
            "pack://application:,,,/SydeVio;component/Images/Dialogs/clouds.png", // GetText133
            "pack://application:,,,/SydeVio;component/Images/Dialogs/simhub.png", // GetText134
            "Your LED profile has been saved in My Documents.", // GetText135
            "In SimHub, open your device's LED editor, click Import and pick the profile file from Documents.", // GetText136
            "OK, close window", // GetText137
            "The Racelogic dash is not unlocked. Activate a licence that includes Racelogic to build the dash.", // GetText138
            "Racelogic dash kit", // GetText139
            "Your Racelogic dash has been saved to the Windows Desktop.", // GetText140
            "Double-click the .simhubdash file on the Desktop and SimHub adds it to Dash Studio.", // GetText141
            "DalsaLor iFlag", // GetText142
            "Your iFlag matrix profile has been saved to Documents.", // GetText143
            "Glow", // GetText144
            "N 1 2 3", // GetText145
            "BOLD", // GetText146
            "THIN", // GetText147
            "BLOCK", // GetText148
            "SQUARE", // GetText149
            "Segoe UI", // GetText150
            "TabStyle", // GetText151
            "TabStyleActive", // GetText152
            "Set up your iFlag flag display", // GetText153
            "Install the iFlag matrix profile once, then pick here which flags, features, themes and fonts your matrix shows in SimHub.", // GetText154
            "Install iFlag profile", // GetText155
            "PrimaryBtn", // GetText156
            "HOW TO GET STARTED", // GetText157
            "1", // GetText158
            "Install the profile", // GetText159
            "Press Install iFlag profile above. The plugin saves your DalsaLor iFlag matrix profile as a .ledsprofile file in your Documents folder.", // GetText160
            "2", // GetText161
            "Choose it for your display", // GetText162
            "In SimHub, open the LED editor of your iFlag matrix, click Import and select DalsaLor Matrix from Documents. If you use two matrices, import it for both the left and the right one.", // GetText163
            "3", // GetText164
            "Tune the flags", // GetText165
            "Use the Flags, Spotter, Themes, Font and Device tabs to pick what is shown and how it will look.", // GetText166
            "4", // GetText167
            "Jump in and go racing!", // GetText168
            "Start a session in any sim SimHub supports. Flags, spotter and gear follow the game; use the live test on the Flags tab to check each flag before you race.", // GetText169
            "FLAG POSITION", // GetText170
            "Choose where flags are displayed", // GetText171
            "Show on", // GetText172
            "Single", // GetText173
            "Single shows the flags on one matrix. Left and Right send them to the matrix on that side when you run two. You can pick more than one, e.g. Left and Right for mirrored flags.", // GetText174
            "Flags come from the game: SimHub flags, iRacing session flags, ACC and AMS2 flag codes and flag names. Not every sim sends all the flags below.", // GetText175
            "TEST FLAGS", // GetText176
            "Click a flag to turn it on or off.", // GetText177
            "Click a flag to show it on your device", // GetText178
            "TEST", // GetText179
            "● TESTING", // GetText180
            "GREEN", // GetText181
            "Green", // GetText182
            "YELLOW", // GetText183
            "Yellow", // GetText184
            "DBL_YELLOW", // GetText185
            "Dbl Yellow", // GetText186
            "BLUE", // GetText187
            "Blue", // GetText188
            "RED", // GetText189
            "Red", // GetText190
            "WHITE", // GetText191
            "White", // GetText192
            "Chequered", // GetText193
            "Black", // GetText194
            "Meatball", // GetText195
            "CAUTION", // GetText196
            "Caution", // GetText197
            "DEBRIS", // GetText198
            "Debris", // GetText199
            "DISQUALIFIED", // GetText200
            "Disqualified", // GetText201
            "BLKWHT", // GetText202
            "Furled", // GetText203
            "Safety Car", // GetText204
            "FEATURES", // GetText205
            "Click to switch on or off.", // GetText206
            "Click a feature to show it on your device", // GetText207
            "PIT_LIMITER", // GetText208
            "Pit Limiter", // GetText209
            "PIT_LANE", // GetText210
            "Pit Lane", // GetText211
            "LOW_FUEL", // GetText212
            "Low Fuel", // GetText213
            "DRS_READY", // GetText214
            "DRS Available", // GetText215
            "ABS_ACTIVE", // GetText216
            "ABS Active", // GetText217
            "SHIFT_LIGHT", // GetText218
            "Shift Light", // GetText219
            "SPOTTER", // GetText220
            "Cars beside you light up the side bars.", // GetText221
            "◀ ", // GetText222
            "▶ ", // GetText223
            "Click the left or right bar to send a car-alongside warning to that side of the device now.", // GetText224
            "COLOUR THEMES", // GetText225
            "Pick the colours used for the gear on your matrix.", // GetText226
            "CLASSIC", // GetText227
            "GEAR FONT", // GetText228
            "Pick how the gear number looks on your matrix.", // GetText229
            "REGULAR", // GetText230
            "8", // GetText231
            "GEAR DISPLAY", // GetText232
            "Choose where the current gear is displayed", // GetText233
            "Display", // GetText234
            "GEAR TESTER", // GetText235
            "Click a gear to show it on the iFlag", // GetText236
            "N", // GetText237
            "R", // GetText238
            "5", // GetText239
            "6", // GetText240
            "7", // GetText241
            "9", // GetText242
            "SCREENSAVER", // GetText243
            "Active", // GetText244
            "On", // GetText245
            "Off", // GetText246
            "ROTATION", // GetText247
            "Left / Single", // GetText248
            "0°", // GetText249
            "90°", // GetText250
            "180°", // GetText251
            "270°", // GetText252
            "BRIGHTNESS", // GetText253
            "Matrix brightness 1–100", // GetText254
            "{0}%", // GetText255
            "DarkSlider", // GetText256
            "icons", // GetText257
            "action.png", // GetText258
            "plugin.png", // GetText259
            "category.png", // GetText260
            "key_inactive.png", // GetText261
            "key_active.png", // GetText262
            "Arial", // GetText263
            "DL", // GetText264
            "SimHub", // GetText265
            "MK2", // GetText266
            "sw_logo", // GetText267
            "{0} Stream Deck plugin instances connected", // GetText268
            "Stream Deck plugin connected", // GetText269
            "Stream Deck plugin not connected.", // GetText270
            "??", // GetText271
            "—", // GetText272
            "core", // GetText273
            "WORK IN PROGRESS", // GetText274
            "▸", // GetText275
            "▾", // GetText276
            "Ctrl", // GetText277
            "Alt", // GetText278
            "Shift", // GetText279
            "+", // GetText280
            "+F", // GetText281
            "Coming soon: this button is not ready.", // GetText282
            "◀", // GetText283
            "Page {0}", // GetText284
            "{0}  —  {1} of {2}", // GetText285
            "▶", // GetText286
            "+ Add a page", // GetText287
            "✕ Delete page", // GetText288
            "<ControlTemplate xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" TargetType=\"Button\"><Border Name=\"Bd\" Background=\"{TemplateBinding Background}\" BorderBrush=\"{TemplateBinding BorderBrush}\" BorderThickness=\"{TemplateBinding BorderThickness}\" CornerRadius=\"5\" Padding=\"{TemplateBinding Padding}\"><ContentPresenter Name=\"Cp\" HorizontalAlignment=\"Center\" VerticalAlignment=\"Center\"/></Border><ControlTemplate.Triggers><Trigger Property=\"IsMouseOver\" Value=\"True\"><Setter TargetName=\"Bd\" Property=\"Background\" Value=\"#FF22222C\"/></Trigger><Trigger Property=\"IsPressed\" Value=\"True\"><Setter TargetName=\"Bd\" Property=\"Background\" Value=\"#FF14141A\"/></Trigger><Trigger Property=\"IsEnabled\" Value=\"False\"><Setter Property=\"Opacity\" Value=\"0.35\"/></Trigger></ControlTemplate.Triggers></ControlTemplate>", // GetText289
            "DalsaLor: plugin started, settings loaded: ", // GetText290
            "DeviceCache", // GetText291
            "Profiles.json", // GetText292
            "MatrixProfiles", // GetText293
            "led", // GetText294
            "DalsaLor: could not parse your stored settings: ", // GetText295
            "DeviceSettings", // GetText296
            "Error: ", // GetText297
            "LedDevices", // GetText298
            "DalsaLor: the matrix profile file was not found. Open the iFlag page and press Install iFlag profile to re-create it.", // GetText299
            "matrix.json", // GetText300
            "Slot1", // GetText301
            ".bak", // GetText302
            "DalsaLor: brightness applied to LED devices - ", // GetText303
            "Name", // GetText304
            "ProfileFileName", // GetText305
            "Slot2", // GetText306
            "Layer 1", // GetText307
            "Layer 2", // GetText308
            "Layer 3", // GetText309
            "rgb", // GetText310
            "Profiles", // GetText311
            "Target", // GetText312
            "Profile", // GetText313
            "DeviceId", // GetText314
            "ProfileName", // GetText315
            "LedsCount", // GetText316
            "Matrix", // GetText317
            "DalsaLor: profile applied ", // GetText318
            "all", // GetText319
            "IsEnabled", // GetText320
            "Settings", // GetText321
            "State", // GetText322
            "Colors", // GetText323
            "DalsaLor: LED device not found.", // GetText324
            "LedBrightness", // GetText325
            "DalsaLor: cannot reach SimHub LEDs ", // GetText326
            "MatrixSettings", // GetText327
            "Leds", // GetText328
            "Layers", // GetText329
            "DalsaLor: profile switched ", // GetText330
            "ActiveIndex", // GetText331
            "Visible", // GetText332
            "Loop", // GetText333
            "Repeat", // GetText334
            "Stop", // GetText335
            "DalsaLor: cycle step ", // GetText336
            "DalsaLor: the preview cycle is running. The live game data is ignored until the cycle is over or you press Stop on the Flags page.", // GetText337
            "CyclingEnabled", // GetText338
            "Interval", // GetText339
            "DalsaLor: cycling ", // GetText340
            "DalsaLor: preview stopped", // GetText341
            "DalsaLor: preview started: ", // GetText342
            "DalsaLor: no LED device with a DalsaLor profile was found. Check that SimHub sees the device and the profile is set", // GetText343
            "DalsaLor: the matrix on screen 1 did not accept the profile. Unplug the device, plug it in again and restart SimHub, then export the profile from this plugin.", // GetText344
            "DalsaLor: the matrix on screen 2 did not accept the profile. Unplug the device, plug it in again and restart SimHub, then export the profile from this plugin.", // GetText345
            "DalsaLor: could not set brightness to ", // GetText346
            "DalsaLor: LEDs cleared", // GetText347
            "At the rev limit the strip flashes.", // GetText348
            "Pit limiter: the strip flashes white while the limiter is turned on.", // GetText349
            "Press TEST LED's to save your LED profile in Documents, then import it in SimHub's LED editor.", // GetString350
            "Rev limiter flash rate", // GetString351
            "Start RPM", // GetString352
            "Normal", // GetString353
            "Backwards", // GetString354
            "Flash the strip at redline.", // GetString355
            "Reversed", // GetString356
            "Master", // GetString357
            "Enable or disable each", // GetString358
            "Applies to the screensaver only", // GetString359
            "Choose which flags light the RPM strip. Flags turned off here will not show.", // GetString360
            "Changes apply after export.", // GetString361
            "The Slim panels sit after the RPM strip on the same LED chain. Enter the first LED number of each panel the way SimHub counts it, then export the LED profile again and load it in SimHub's LED editor.", // GetString362
            "Slim panel 1", // GetString363
            "Start LED slot", // GetString364
            "Slim panel 2", // GetString365
            "Dual Slim", // GetString366
            "Shows a slow breathing wave on the LEDs while no game is running. Off once you drive.", // GetString367
            "Screensaver (RPM bar)", // GetString368
            "Export the LED profile again to apply changes.", // GetString369
            "Classic", // GetString370
            "LAVA", // GetString371
            "Lava", // GetString372
            "ICE", // GetString373
            "Ice", // GetString374
            "TRAFFIC", // GetString375
            "Traffic", // GetString376
            "NEON", // GetString377
            "Neon", // GetString378
            "SUNSET", // GetString379
            "Sunset", // GetString380
            "ORANGE", // GetString381
            "Orange", // GetString382
            "AMBER", // GetString383
            "Amber", // GetString384
            "LIME", // GetString385
            "Lime", // GetString386
            "CYAN", // GetString387
            "Cyan", // GetString388
            "VIOLET", // GetString389
            "Violet", // GetString390
            "PINK", // GetString391
            "Pink", // GetString392
            "Flash on upshift", // GetString393
            "Ring when engaged", // GetString394
            "Solid colour in pits", // GetString395
            "Blink at low fuel", // GetString396
            "Scrolls when on", // GetString397
            "Colour letters on", // GetString398
            "RPM_BAR", // GetString399
            "RPM Bar", // GetString400
            "Green to red fill", // GetString401
            "LIMITER", // GetString402
            "Speed limiter", // GetString403
            "White blink", // GetString404
            "Side alert", // GetString405
            "Panel blinks", // GetString406
            "Solid", // GetString407
            "Flash", // GetString408
            "Steady on", // GetString409
            "Checkers", // GetString410
            "Red & yellow", // GetString411
            "BANNED", // GetString412
            "Row flash", // GetString413
            "Double Yellow", // GetString414
            "Black (penalty)", // GetString415
            "80320f024868f5f6a2c5982dfb526b1588868d97299e5c1018f2e4c65b00520b", // GetString416
            "Stream Deck MK.2 (5×3)", // GetString417
            "XL-32", // GetString418
            "Stream Deck XL 2022 (8×4)", // GetString419
            "MINI", // GetString420
            "Stream Deck Mini, 3×2", // GetString421
            "PLUS", // GetString422
            "Stream Deck Plus and Neo (4×2)", // GetString423
            "lights", // GetString424
            "wipers", // GetString425
            "flash", // GetString426
            "camera", // GetString427
            "starter", // GetString428
            "pit_lim", // GetString429
            "tc", // GetString430
            "abs", // GetString431
            "map", // GetString432
            "ignition", // GetString433
            "radio", // GetString434
            "lookleft", // GetString435
            "lookback", // GetString436
            "pitmenu", // GetString437
            "hazards", // GetString438
            "f189dba4-de79-4620-89dd-c2f808683ba1", // GetString439
            "30d74e8d-46e1-47f2-abf4-1e5bee592529", // GetString440
            "db515799-a6c3-4831-b689-0ed547403508", // GetString441
            "a1636e83-711b-4de8-b849-85288ffbc2b5", // GetString442
            "9921a611-d8e2-41db-b7a3-210c4c286c0a", // GetString443
            "DalsaLor: starting v", // GetString444
            "DalsaLorSettings", // GetString445
            "Lights.FlagOn.", // GetString446
            "Lights.SpotterState", // GetString447
            "Lights.SpotterLeftOn", // GetString448
            "Lights.SpotterRightOn", // GetString449
            "Lights.Gears.", // GetString450
            "Settings.FlagsOnSingle", // GetString451
            "Settings.FlagsOnLeft", // GetString452
            "Settings.FlagsOnRight", // GetString453
            "Settings.SpotterOnSingle", // GetString454
            "Settings.SpotterOnLeft", // GetString455
            "Settings.SpotterOnRight", // GetString456
            "Settings.GearOnSingle", // GetString457
            "Settings.GearOnLeft", // GetString458
            "Settings.GearOnRight", // GetString459
            "Settings.GearEnabled", // GetString460
            "Settings.SpotterEnabled", // GetString461
            "Settings.FeaturesEnabled", // GetString462
            "Lights.PitLimiterOn", // GetString463
            "Lights.InPitLaneOn", // GetString464
            "Lights.LowFuelOn", // GetString465
            "Lights.DrsAvailableOn", // GetString466
            "Lights.AbsActiveOn", // GetString467
            "Lights.ShiftLightOn", // GetString468
            "Settings.MatrixFont", // GetString469
            "Settings.GearTheme", // GetString470
            "RGB panel", // GetString471
            "LED bar", // GetString472
            "SpotterCarLeft", // GetString473
            "SpotterCarRight", // GetString474
            "Flag_Blue", // GetString475
            "Laps remaining: ", // GetString476
            "Stint", // GetString477
            "true", // GetString478
            "One Lap To Green", // GetString479
            "~", // GetString480
            "00111100", // GetString481
            "--", // GetString482
            "500", // GetString483
            "Penalty", // GetString484
            "Flag_Yellow", // GetString485
            "01100110", // GetString486
            "11000011", // GetString487
            "Pit: ", // GetString488
            "Pit window: ", // GetString489
            "n/a", // GetString490
            "Pit speed", // GetString491
            "0.0", // GetString492
            "+0.0;-0.0", // GetString493
            "0", // GetString494
            "10000001", // GetString495
            "hh\\:mm\\:ss\\.fff", // GetString496
            "Warning", // GetString497
            "Flag_Checkered", // GetString498
            "#,##0", // GetString499
            "Full Course Yellow", // GetString500
            "Fuel to add at next stop", // GetString501
            "#FFFFFFFF", // GetString502
            "Pace", // GetString503
            "Fuel remaining: ", // GetString504
            "#FF000000", // GetString505
            "Stints", // GetString506
            "Last stop", // GetString507
            "sc", // GetString508
            "#FFFF8000", // GetString509
            "SpeedLimiter", // GetString510
            "ERSDeployed", // GetString511
            "StallWarning", // GetString512
            "Brightness saved to profile", // GetString513
            "PitRequested", // GetString514
            "IsLapValid", // GetString515
            "flag", // GetString516
            "gearkey", // GetString517
            "dash", // GetString518
            "DalsaLor: matrix profile written to ", // GetString519
            "Matrix profile exported. In SimHub open the LED editor of your matrix device, choose Import and pick the exported file. Set rotation and brightness here first: they are written to the file and used when you export again.", // GetString520
            "Saving matrix file: ", // GetString521
            "ProfileId", // GetString522
            "ce3e3107-8979-40bb-b3a7-42aec2dc3753", // GetString523
            "LedContainers", // GetString524
            "TestModeSettings", // GetString525
            "UseProfileBrightness", // GetString526
            "DalsaLor: rotation and brightness copied to SimHub's matrix device file.", // GetString527
            "Could not patch the file: ", // GetString528
            "SimHub.Plugins.OutputPlugins.Devices.DeviceManager", // GetString529
            "Instance", // GetString530
            "GlobalSettings", // GetString531
            "RgbMatrixDevice", // GetString532
            "RgbLedsDevice", // GetString533
            "DalsaLor: brightness hooks located (settings: {0}, matrix: {1}, LED devices: {2})", // GetString534
            "DalsaLor: no brightness hooks, try {0}, wait {1}s", // GetString535
            "DalsaLor: reflection failure: ", // GetString536
            "GlobalBrightness", // GetString537
            "GlobalBrightnessConfig", // GetString538
            "Brightness", // GetString539
            "CurrentProfile", // GetString540
            "BrightnessLevel", // GetString541
            "DalsaLor: panel brightness {0}", // GetString542
            "DalsaLor: panel brightness: ", // GetString543
            "DalsaLor: LED brightness {0}", // GetString544
            "DalsaLor: LED brightness: ", // GetString545
            "DalsaLor: {0} brightness {1} saved in {2} profiles", // GetString546
            "DalsaLor: failed to patch '", // GetString547
            "': ", // GetString548
            "1.8.2", // GetString549
            "No update available.", // GetString550
            "DalsaLor.json", // GetString551
            "SydeVio-update-latest.dll", // GetString552
            "SydeVio-update.ps1", // GetString553
            "  Remove-Item '", // GetString554
            "'\r\n", // GetString555
            "$ErrorActionPreference = 'SilentlyContinue'\r\nWrite-Host 'Waiting for SimHub to close.'\r\nwhile (Get-Process SimHubWPF) { Start-Sleep -Seconds 2 }\r\nStart-Sleep -Seconds 1\r\nCopy-Item -LiteralPath '", // GetString556
            "' '", // GetString557
            "' -Force\r\n$ok = $?\r\nif (-not $ok) { Write-Host 'DalsaLor: the plugin could not be copied.' }\r\nif ($ok) {\r\n", // GetString558
            "}\r\nRemove-Item '", // GetString559
            "' -Force\r\nWrite-Host 'Updated.'\r\nRemove-Item '", // GetString560
            "'\r\nif ($ok) { exit 0 }\r\nexit -1\r\n", // GetString561
            "powershell.exe", // GetString562
            "-ExecutionPolicy Bypass -WindowStyle Hidden -File \"", // GetString563
            "\"", // GetString564
            "runas", // GetString565
            "OK", // GetString566
            "DalsaLor update: ", // GetString567
            "SydeVio.Resources.Dashes.DalsaLor Racelogic.simhubdash", // GetString568
            "The Racelogic dash is not embedded", // GetString569
            "DalsaLor Racelogic/preview_large.png", // GetString570
            "DalsaLor Racelogic/DalsaLor Racelogic.djson.png", // GetString571
            "DalsaLor Racelogic/DalsaLor Racelogic.djson", // GetString572
            "DalsaLor Racelogic/DalsaLor Racelogic.djson.metadata", // GetString573
            "ScreenCount", // GetString574
            "InGameScreensIndexs", // GetString575
            "DalsaLor: Racelogic dash written to: ", // GetString576
            "DalsaLor: Racelogic dash: ", // GetString577
            "Screens", // GetString578
            "InGameScreen", // GetString579
            "Overlay", // GetString580
            "IsOverlayLayer", // GetString581
            "IdleScreen", // GetString582
            "OverlayTriggerExpression", // GetString583
            "Expression", // GetString584
            "ScreenEnabledExpression", // GetString585
            "Items", // GetString586
            "DalsaLorLogo", // GetString587
            "Width", // GetString588
            "Height", // GetString589
            "Top", // GetString590
            "DalsaLor: LED profile exported to: ", // GetString591
            "Saving LED profile failed: ", // GetString592
            "RpmMode", // GetString593
            "UseGameRpmInsteadOfCarSettings", // GetString594
            "MinPercent", // GetString595
            "MaxPercent", // GetString596
            "BlinkDelay", // GetString597
            "StartColor", // GetString598
            "#00E000", // GetString599
            "#FF0000", // GetString600
            "EndColor", // GetString601
            "LedCount", // GetString602
            "UseRedlineBlink", // GetString603
            "SmoothFilling", // GetString604
            "ShowFullOnRedline", // GetString605
            "StartPosition", // GetString606
            "ContainerType", // GetString607
            "Rpm", // GetString608
            "Direction", // GetString609
            "LeftToRight", // GetString610
            "BlinkingDirection", // GetString611
            "IsBackgroundEffect", // GetString612
            "Color", // GetString613
            "#F8F8F8", // GetString614
            "FillDirection", // GetString615
            "BlinkEnabled", // GetString616
            "PitLaneLimiterEffect", // GetString617
            "[SydeVio.Lights.", // GetString618 (moved)
            "#0060FF", // GetString619
            "Spotter left", // GetString620
            "[SydeVio.Lights.S", // GetString621 (moved)
            "#0078FF", // GetString622
            "Spotter right", // GetString623
            "isnull([SydeVio.Lights.FlagOn.CHEQUERED], false) == true && isnull([DataCorePlugin.GameRunning], false) == true && isnull([DataCorePlugin.GameData.NewData.IsInPitLane], 0) == 0 && isnull([DataCorePlugin.GameData.NewData.SpeedKmh], 0) >= 5 && ![DataCorePlugin.GamePaused]", // GetString624
            "isnull([SydeVio.Lights.FlagOn.DEBRIS],false) == true", // GetString625
            "#FFFF00", // GetString626
            "(isnull([SydeVio.Lights.FlagOn.DISQUALIFIED],false))", // GetString627
            "isnull([DataCorePlugin.GameRunning],false)!=true", // GetString628
            "RPM screensaver", // GetString629
            "isnull([DataCorePlugin.GameRunning],false)==false", // GetString630
            "Slim screensaver", // GetString631
            "TriggerFormula", // GetString632
            "1 == 1", // GetString633
            "ConditionalLedsGroupContainer", // GetString634
            "Description", // GetString635
            "User effects (RPM bar)", // GetString636
            "Custom overlays", // GetString637
            "Properties", // GetString638
            "AllowAutomaticSwitch", // GetString639
            "InheritedProfileId", // GetString640
            "DimmingMode", // GetString641
            "BrightnessBindings", // GetString642
            "LastLoaded", // GetString643
            "o", // GetString644
            "RPM strip and iFlag Slim effects made by the DalsaLor plugin. Export again from the plugin when you change its LED settings.", // GetString645
            "52885b46-715b-43ce-982a-25f698339145", // GetString646
            "GameCode", // GetString647
            "GameState", // GetString648
            "Pixels", // GetString649
            "FrameDuration", // GetString650
            "Animation", // GetString651
            "Columns", // GetString652
            "Rows", // GetString653
            "Frames", // GetString654
            "PenColor", // GetString655
            "UnconditionalLedsGroupContainer", // GetString656
            "Delay", // GetString657
            "MinDuration", // GetString658
            "0,", // GetString659
            "{0},{1},{2}", // GetString660
            "#{0:X2}{1:X2}{2:X2}", // GetString661
            "0,{0},{1}", // GetString662
            "#000000", // GetString663
            "ITALIC", // GetString664
            "NARROW", // GetString665
            "ROUND", // GetString666
            "SEG", // GetString667
            "--:--", // GetString668
            "{0}:{1:00}.{2}", // GetString669
            "{0}:{1:00}", // GetString670
            "0.000", // GetString671
            "0.00", // GetString672
            "DalsaLor: key command {0} down: {1}", // GetString673
            "_lp", // GetString674
            "#00FF00", // GetString675
            "#FFC800", // GetString676
            "#0050FF", // GetString677
            "#F0F0F0", // GetString678
            "#646464", // GetString679
            "#FF6400", // GetString680
            "#FFB400", // GetString681
            "#FFD000", // GetString682
            "#A00000", // GetString683
            "#FF5000", // GetString684
            "[SydeVio.Lights.FlagOn.       ", // GetString685 (moved)
            "]", // GetString686
            "Flag ", // GetString687
            " — Single", // GetString688
            "isnull([SydeVio.Settings.FlagsOnSingle], false) && ", // GetString689
            " == true", // GetString690
            " — Left", // GetString691
            "isnull([SydeVio.Settings.FlagsOnLeft], false) &&   ", // GetString692 (moved)
            " — Right", // GetString693
            "isnull([SydeVio.Settings.FlagsOnRight], false) &&  ", // GetString694 (moved)
            "00000011", // GetString695
            "00000110", // GetString696
            "00001101", // GetString697
            "00011010", // GetString698
            "00110101", // GetString699
            "01101010", // GetString700
            "11010100", // GetString701
            "10100000", // GetString702
            "01010000", // GetString703
            "10101000", // GetString704
            "00000000", // GetString705
            "01000000", // GetString706
            "00000001", // GetString707
            "Spotter Left — Single", // GetString708
            "isnull([SydeVio.Settings.SpotterOnSingle], false) && [SydeVio.Lights.SpotterLeftOn] == true", // GetString709
            "Spotter Right — Single", // GetString710
            "isnull([SydeVio.Settings.SpotterOnSingle], false) && [SydeVio.Lights.SpotterRightOn] == true", // GetString711
            "Spotter Left — Left", // GetString712
            "isnull([SydeVio.Settings.SpotterOnLeft], false) && [SydeVio.Lights.SpotterLeftOn] == true", // GetString713
            "Spotter Right — Right", // GetString714
            "isnull([SydeVio.Settings.SpotterOnRight], false) && [SydeVio.Lights.SpotterRightOn] == true", // GetString715
            "([SydeVio.Settings.MatrixFont] == '", // GetString716
            "')", // GetString717
            "([SydeVio.Settings.GearTheme] == '", // GetString718
            "#FFFFFF", // GetString719
            "[SydeVio.Lights.Gears.", // GetString720
            " && ", // GetString721
            " and ", // GetString722
            "Gear ", // GetString723
            " — Single — ", // GetString724
            " / ", // GetString725
            "isnull([SydeVio.Settings.GearOnSingle], false) && ", // GetString726
            " — Left — ", // GetString727
            "isnull([SydeVio.Settings.GearOnLeft], false) && ", // GetString728
            " — Right — ", // GetString729
            "isnull([SydeVio.Settings.GearOnRight], false) && ", // GetString730
            "[SydeVio.Lights.ShiftLightOn] == true and ", // GetString731
            "Shift Light ", // GetString732
            "Pit Limiter — Single — ", // GetString733
            "isnull([SydeVio.Settings.GearOnSingle], false) && [SydeVio.Lights.PitLimiterOn] == true && ", // GetString734
            "Pit Limiter — Left — ", // GetString735
            "isnull([SydeVio.Settings.GearOnLeft], false) && [SydeVio.Lights.PitLimiterOn] == true && ", // GetString736
            "Pit Limiter — Right — ", // GetString737
            "isnull([SydeVio.Settings.GearOnRight], false) && [SydeVio.Lights.PitLimiterOn] == true && ", // GetString738
            "#0064FF", // GetString739
            "Pit Lane — Single", // GetString740
            "isnull([SydeVio.Settings.GearOnSingle], false) && [SydeVio.Lights.InPitLaneOn] == true", // GetString741
            "Pit Lane — Left", // GetString742
            "isnull([SydeVio.Settings.GearOnLeft], false) && [SydeVio.Lights.InPitLaneOn] == true", // GetString743
            "Pit Lane — Right", // GetString744
            "isnull([SydeVio.Settings.GearOnRight], false) && [SydeVio.Lights.InPitLaneOn] == true", // GetString745
            "#FF7800", // GetString746
            "Low Fuel — Single", // GetString747
            "isnull([SydeVio.Settings.GearOnSingle], false) && [SydeVio.Lights.LowFuelOn] == true", // GetString748
            "Low Fuel — Left", // GetString749
            "isnull([SydeVio.Settings.GearOnLeft], false) && [SydeVio.Lights.LowFuelOn] == true", // GetString750
            "Low Fuel — Right", // GetString751
            "isnull([SydeVio.Settings.GearOnRight], false) && [SydeVio.Lights.LowFuelOn] == true", // GetString752
            "11111", // GetString753
            "10000", // GetString754
            "00001", // GetString755
            "111", // GetString756
            "010", // GetString757
            "10001", // GetString758
            "11011", // GetString759
            "10101", // GetString760
            "01010", // GetString761
            "11110", // GetString762
            "10100", // GetString763
            "10010", // GetString764
            "11000", // GetString765
            "#00D2FF", // GetString766
            "#00FF64", // GetString767
            "DRS Available — Single", // GetString768
            "isnull([SydeVio.Settings.GearOnSingle], false) && [SydeVio.Lights.DrsAvailableOn] == true && [DataCorePlugin.GameData.DRSEnabled] != 1", // GetString769
            "DRS Available — Left", // GetString770
            "isnull([SydeVio.Settings.GearOnLeft], false) && [SydeVio.Lights.DrsAvailableOn] == true && [DataCorePlugin.GameData.DRSEnabled] != 1", // GetString771
            "DRS Available — Right", // GetString772
            "isnull([SydeVio.Settings.GearOnRight], false) && [SydeVio.Lights.DrsAvailableOn] == true && [DataCorePlugin.GameData.DRSEnabled] != 1", // GetString773
            "DRS Open — Single", // GetString774
            "isnull([SydeVio.Settings.GearOnSingle], false) && [SydeVio.Lights.DrsAvailableOn] == true && [DataCorePlugin.GameData.DRSEnabled] == 1", // GetString775
            "DRS Open — Left", // GetString776
            "isnull([SydeVio.Settings.GearOnLeft], false) && [SydeVio.Lights.DrsAvailableOn] == true && [DataCorePlugin.GameData.DRSEnabled] == 1", // GetString777
            "DRS Open — Right", // GetString778
            "isnull([SydeVio.Settings.GearOnRight], false) && [SydeVio.Lights.DrsAvailableOn] == true && [DataCorePlugin.GameData.DRSEnabled] == 1", // GetString779
            "ABS — Matrix 1 — ", // GetString780
            "[SydeVio.Lights.AbsActiveOn] == true && ", // GetString781
            "ABS — Matrix 2 — ", // GetString782
            "ABS", // GetString783
            "Gears", // GetString784
            "DRS", // GetString785
            "Race Flags", // GetString786
            "FormatVersion", // GetString787
            "0001-01-01T00:00:00", // GetString788
            "CarId", // GetString789
            "TrackId", // GetString790
            "Connected", // GetString791
            "CurrentGear", // GetString792
            "MaxFuel", // GetString793
            "CarSettings_MaxRPM", // GetString794
            "MaxTurbo", // GetString795
            "IsInPit", // GetString796
            "IsInPitLane", // GetString797
            "SpeedKmh", // GetString798
            "FilteredRpms", // GetString799
            "ReportedTrackLength", // GetString800
            "GameRunning", // GetString801
            "Brake", // GetString802
            "SessionTypeName", // GetString803
            "Fuel", // GetString804
            "OilTemperature", // GetString805
            "DRSEnabled", // GetString806
            "WaterTemperature", // GetString807
            "TurboPercent", // GetString808
            "SpeedMph", // GetString809
            "CarSettings_CurrentDisplayedRPMPercent", // GetString810
            "Gear", // GetString811
            "DRSAvailable", // GetString812
            "ABSActive", // GetString813
            "EngineIgnitionOn", // GetString814
            "EngineStarted", // GetString815
            "Spectating", // GetString816
            "GamePaused", // GetString817
            "GameInMenu", // GetString818
            "GameReplay", // GetString819
            "CarSettings_FuelAlertActive", // GetString820
            "SampleTime", // GetString821
            "AirTemperature", // GetString822
            "RoadTemperature", // GetString823
            "Flag_Name", // GetString824
            "FlagBits", // GetString825
            "SessionFlags", // GetString826
            "GetRawDataObject", // GetString827
            "Telemetry", // GetString828
            "GearNumber", // GetString829
            "CarSettings_RPMRedLineReached", // GetString830
            "Rpms", // GetString831
            "CarSettings_CurrentGearRedLineRPM", // GetString832
            "CarSettings_RedLineRPM", // GetString833
            "MaxRpm", // GetString834
            "Opponents", // GetString835
            "RelativeCoordinatesToPlayer", // GetString836
            "IsPlayer", // GetString837
            "IsCarInPitLane", // GetString838
            "X", // GetString839
            "Y", // GetString840
            "pack://application:,,,/SydeVio;component/Images/menu-icon.png", // GetString841
            "SydeVio.Resources.Dashes.DalsaLor Pro.simhubdash", // GetString842
            "DalsaLor Pro.simhubdash", // GetString843
            "DalsaLor Racelogic.simhubdash", // GetString844
            "Pick at least one page to export.", // GetString845
            "The dash template is missing from the plugin.", // GetString846
            ".djson.metadata", // GetString847
            "Metadata", // GetString848
            ".djson.", // GetString849
            "00", // GetString850
            ".png", // GetString851
            ".djson.png", // GetString852
            "DalsaLor: dash package with ", // GetString853
            " pages written to ", // GetString854
            "DalsaLor: dash package export failed: ", // GetString855
            "None of the picked pages is in the dash.", // GetString856
            "ScreenId", // GetString857
            "ClickAction", // GetString858
            "PrevPageButton", // GetString859
            "NextPageButton", // GetString860
            "Spotter Radar", // GetString861
            "IdleScreensIndexs", // GetString862
            "MainPreviewIndex", // GetString863
            "ProDashNextPage", // GetString864
            "ProDashPreviousPage", // GetString865
            "DalsaLor: registering page actions failed: ", // GetString866
            "NextPage", // GetString867
            "PreviousPage", // GetString868
            "ControlMapperPlugin", // GetString869
            "DalsaLor: input pressed '", // GetString870
            "'", // GetString871
            "input ", // GetString872
            "DalsaLor: handling input failed: ", // GetString873
            "DalsaLor: Pro dash page ", // GetString874
            "back", // GetString875
            "forward", // GetString876
            " (", // GetString877
            ")", // GetString878
            " ignored: no Pro licence", // GetString879
            "HH:mm", // GetString880
            "DalsaLor: dash update failed: ", // GetString881
            "polled input", // GetString882
            "DalsaLor: page switch input seen on a polled property", // GetString883
            "InputStatus.ControlMapperPlugin.Dash", // GetString884
            "ControlMapperPlugin.Dash", // GetString885
            "green", // GetString886
            "flag_", // GetString887
            "_", // GetString888
            "flag_none", // GetString889
            "red", // GetString890
            "checkered", // GetString891
            "#00000000", // GetString892
            "FFFFFF", // GetString893
            "#00", // GetString894
            "#8C", // GetString895
            "#D9", // GetString896
            "#FF", // GetString897
            "DCDCDC", // GetString898
            "DataCorePlugin.GameRawData.Telemetry.SessionFlags", // GetString899
            "DataCorePlugin.GameRawData.Graphics.Flag", // GetString900
            "NO_FLAG", // GetString901
            "CHECKERED", // GetString902
            "PENALTY", // GetString903
            "DataCorePlugin.GameRawData.Graphics.GlobalRed", // GetString904
            "DataCorePlugin.GameRawData.Graphics.globalRed", // GetString905
            "DataCorePlugin.GameRawData.mHighestFlagColour", // GetString906
            "NONE", // GetString907
            "WHITE_SLOW_CAR", // GetString908
            "WHITE_FINAL_LAP", // GetString909
            "DOUBLE_YELLOW", // GetString910
            "BLACK_AND_WHITE", // GetString911
            "BLACK_ORANGE_CIRCLE", // GetString912
            "FLAG_COLOUR_", // GetString913
            "DataCorePlugin.GameRawData.PacketSessionData.m_safetyCarStatus", // GetString914
            "DataCorePlugin.GameRawData.SessionData.SafetyCarStatus", // GetString915
            "FULL", // GetString916
            "VIRTUAL", // GetString917
            "disqualify", // GetString918
            "disqualified", // GetString919
            "black", // GetString920
            "penalty", // GetString921
            "repair", // GetString922
            "REPAIR", // GetString923
            "meatball", // GetString924
            "furled", // GetString925
            "BLACK_WHITE", // GetString926
            "blackwhite", // GetString927
            "caution", // GetString928
            "cautionwaving", // GetString929
            "safety", // GetString930
            "vsc", // GetString931
            "yellowwaving", // GetString932
            "doubleyellow", // GetString933
            "yellow", // GetString934
            "debris", // GetString935
            "SURFACE", // GetString936
            "blue", // GetString937
            "white", // GetString938
            "lastlap", // GetString939
            "onelaptogreen", // GetString940
            "onetogreen", // GetString941
            "CarLeftRight", // GetString942
            "IRSDKLR", // GetString943
            "2CARSRIGHT", // GetString944
            "2CARSLEFT", // GetString945
            "TWOCARSLEFT", // GetString946
            "TWOCARSRIGHT", // GetString947
            "DataCorePlugin.CurrentGame", // GetString948
            "IRACING", // GetString949
            "LIMIT ", // GetString950
            " ", // GetString951
            "TCLevelText", // GetString952
            "ABSLevelText", // GetString953
            "BB", // GetString954
            "MAP", // GetString955
            "BEST LAP", // GetString956
            "RACE", // GetString957
            "POSITION", // GetString958
            "DataCorePlugin.Computed.Fuel_RemainingLaps", // GetString959
            "FUEL", // GetString960
            "FUEL OK", // GetString961
            "FUEL LOW", // GetString962
            "#FFF2F2F2", // GetString963
            "#FFFF5252", // GetString964
            "#FF00E5FF", // GetString965
            "#FF2979FF", // GetString966
            "#FFFF3D00", // GetString967
            "#FF262626", // GetString968
            "#FF448AFF", // GetString969
            " RPM", // GetString970
            "P", // GetString971
            "PersistantTrackerPlugin.SessionBestLiveDeltaSeconds", // GetString972
            "-.---", // GetString973
            "#FFE53935", // GetString974
            "#FF43A047", // GetString975
            "#FF9E9E9E", // GetString976
            "▲", // GetString977
            "▼", // GetString978
            "#FFFFD54F", // GetString979
            "#FF00E676", // GetString980
            "#FFB388FF", // GetString981
            "#FF2B2B2B", // GetString982
            "/", // GetString983
            ":", // GetString984
            "#", // GetString985
            "#FF212121", // GetString986
            "#FF1565C0", // GetString987
            "#FF757575", // GetString988
            " L", // GetString989
            "LEADER", // GetString990
            "LF", // GetString991
            "RF", // GetString992
            "LR", // GetString993
            "RR", // GetString994
            "tempCL", // GetString995
            "tempCM", // GetString996
            "tempCR", // GetString997
            "tempL", // GetString998
            "tempM", // GetString999
            "tempR", // GetString1000
            "coldPressure", // GetString1001
            "PSI", // GetString1002
            "BAR", // GetString1003
            "°", // GetString1004
            "OPTIMAL", // GetString1005
            "HOT", // GetString1006
            "COLD", // GetString1007
            "LAST PIT", // GetString1008
            "NO DATA", // GetString1009
            "AWAIT PIT", // GetString1010
            "#FFFF5722", // GetString1011
            "#FF29B6F6", // GetString1012
            "#FF424242", // GetString1013
            "-- ", // GetString1014
            "F2", // GetString1015
            "DataCorePlugin.Computed.Fuel_LitersPerLap", // GetString1016
            "#FFFFA000", // GetString1017
            "NO SOURCE", // GetString1018
            "CarIdxLapDistPct", // GetString1019
            "DataCorePlugin.GameRawData.Telemetry.CarIdxLapDistPct", // GetString1020
            "PlayerCarIdx", // GetString1021
            "DataCorePlugin.GameRawData.SessionData.DriverInfo.DriverCarIdx", // GetString1022
            "DataCorePlugin.GameRawData.Telemetry.PlayerCarIdx", // GetString1023
            "CarIdxTrackSurface", // GetString1024
            "CarIdxOnPitRoad", // GetString1025
            "|", // GetString1026
            "SIMHUB", // GetString1027
            "DalsaLor: radar source ", // GetString1028
            ", iRacing ", // GetString1029
            ", player car ", // GetString1030
            ", cars ", // GetString1031
            ", track length ", // GetString1032
            " m", // GetString1033
            "#FFFFEA00", // GetString1034
            "#FFFF9100", // GetString1035
            "#FFFF1744", // GetString1036
            "m", // GetString1037
            "SteeringWheelAngle", // GetString1038
            "DataCorePlugin.GameRawData.Physics.SteerAngle", // GetString1039
            "Pro.Licensed", // GetString1041
            "PageIndex", // GetString1042
            "PageName", // GetString1043
            "LocalTime", // GetString1044
            "FlagState", // GetString1045
            "FlagImage", // GetString1046
            "FlagFullscreen", // GetString1047
            "FlagBlink", // GetString1048
            "FlagBackColor", // GetString1049
            "FlagForeColor", // GetString1050
            "FlagTitleColor", // GetString1051
            "FlagTitle", // GetString1052
            "FlagActive", // GetString1053
            "FlagGlowColor", // GetString1054
            "FlagTextColor", // GetString1055
            "CarLeft", // GetString1056
            "CarRight", // GetString1057
            "PitLimiterOn", // GetString1058
            "PitLimiterSpeed", // GetString1059
            "PitLimiterUnit", // GetString1060
            "PitLimitText", // GetString1061
            "PopupVisible", // GetString1062
            "PopupTitle", // GetString1063
            "PopupValue", // GetString1064
            "PopupSubtitle", // GetString1065
            "PopupColor", // GetString1066
            "GearColor", // GetString1067
            "ShiftBlink", // GetString1068
            "RpmLed", // GetString1069
            "CarSpeed", // GetString1070
            "SpeedUnit", // GetString1071
            "TCActive", // GetString1072
            "DRSState", // GetString1073
            "PositionText", // GetString1074
            "LapDelta", // GetString1075
            "LapDeltaColor", // GetString1076
            "DeltaBarLeft", // GetString1077
            "DeltaBarWidth", // GetString1078
            "DeltaTrend", // GetString1079
            "DeltaTrendColor", // GetString1080
            "CurrentLapTime", // GetString1081
            "LastLapTime", // GetString1082
            "BestLapTime", // GetString1083
            "Time", // GetString1084
            "Delta", // GetString1085
            "Current", // GetString1086
            "PositionOfTotal", // GetString1087
            "LapOfTotal", // GetString1088
            "TimeLeft", // GetString1089
            "StandingsSession", // GetString1090
            "StandingsBestLap", // GetString1091
            "Tower", // GetString1092
            ".", // GetString1093
            "Shown", // GetString1094
            "Pos", // GetString1095
            "Number", // GetString1096
            "Gap", // GetString1097
            "RowColor", // GetString1098
            "ClassColor", // GetString1099
            "InPit", // GetString1100
            "FL", // GetString1101
            "FR", // GetString1102
            "RL", // GetString1103
            "Tyre", // GetString1104
            "Temp", // GetString1105
            "Pressure", // GetString1106
            "FuelAmount", // GetString1107
            "FuelUnit", // GetString1108
            "FuelLaps", // GetString1109
            "FuelLapsColor", // GetString1110
            "FuelPerLap", // GetString1111
            "TCLevel", // GetString1112
            "ABSLevel", // GetString1113
            "BrakeBias", // GetString1114
            "EngineMap", // GetString1115
            "AirTemp", // GetString1116
            "TrackTemp", // GetString1117
            "Radar", // GetString1118
            "MarkerColor", // GetString1119
            "AheadDistance", // GetString1120
            "BehindDistance", // GetString1121
            "RadarClear", // GetString1122
            "RadarSource", // GetString1123
            "Throttle", // GetString1124
            "Clutch", // GetString1125
            "ThrottleText", // GetString1126
            "BrakeText", // GetString1127
            "ClutchText", // GetString1128
            "SteeringText", // GetString1129
            "SteeringBarLeft", // GetString1130
            "SteeringBarWidth", // GetString1131
            "ThrottleTrace", // GetString1132
            "BrakeTrace", // GetString1133
            "TraceColor", // GetString1134
            "0.", // GetString1135
            "-:--.---", // GetString1136
            "00.000", // GetString1137
            "KMH", // GetString1138
            "KM/H", // GetString1139
            "DalsaLor: licence check: ", // GetString1140
            "not licensed (", // GetString1141
            "licensed, features: ", // GetString1142
            "Licence.Pro", // GetString1143
            "Licence.Racelogic", // GetString1144
            "Licence.Message", // GetString1145
            "DalsaLor: start-up failed: ", // GetString1146
            "DalsaLor: saving settings failed: ", // GetString1147
            "The Pro module is missing from the plugin.", // GetString1148
            "DalsaLor: Pro module written to ", // GetString1149
            "DalsaLor: Pro module export failed: ", // GetString1150
            "startup", // GetString1151
            "DalsaLor: device report failed: ", // GetString1152
            "activation", // GetString1153
            "DalsaLor: device report after activation failed: ", // GetString1154
            "DalsaLor: registering dash properties failed: ", // GetString1155
            "The Racelogic dash is missing from the plugin.", // GetString1156
            "DalsaLor: Racelogic dash export failed: ", // GetString1157
            "#FF1A1A1A", // GetString1158
            "H:mm", // GetString1159
            "P--", // GetString1160
            "L-", // GetString1161
            "'L'0", // GetString1162
            "#FFE6E6E6", // GetString1163
            "#FF7A7A7A", // GetString1164
            "DataCorePlugin.Computed.Fuel_LastLapConsumption", // GetString1165
            "DataCorePlugin.GameData.FuelPercent", // GetString1166
            "LAP ", // GetString1167
            "#FF1E6BFF", // GetString1168
            "#FFFF1E1E", // GetString1169
            "#FFFFD200", // GetString1170
            "#FFF5F5F5", // GetString1171
            "#FF19C94B", // GetString1172
            " LAPS", // GetString1173
            "s", // GetString1174
            "Racelogic.Licensed", // GetString1176
            "LeftBarColor", // GetString1177
            "RightBarColor", // GetString1178
            "DisplayTime", // GetString1179
            "AirTempText", // GetString1180
            "TrackTempText", // GetString1181
            "SessionClock", // GetString1182
            "PositionLabel", // GetString1183
            "LapNumber", // GetString1184
            "LastLapColor", // GetString1185
            "DeltaBar", // GetString1186
            "LastSector", // GetString1187
            "LastSectorTime", // GetString1188
            "LastSectorDelta", // GetString1189
            "LastSectorColor", // GetString1190
            "RpmPercent", // GetString1191
            "ShiftLight", // GetString1192
            "FuelUnitLabel", // GetString1193
            "LapsOfFuel", // GetString1194
            "LapsOfFuelColor", // GetString1195
            "FuelPerLapText", // GetString1196
            "LastLapFuel", // GetString1197
            "FuelToAdd", // GetString1198
            "FuelToAddColor", // GetString1199
            "FuelPercent", // GetString1200
            "CarModel", // GetString1201
            "BrakeBiasText", // GetString1202
            "EngineMapText", // GetString1203
            "SessionType", // GetString1204
            "LapText", // GetString1205
            "PositionOfField", // GetString1206
            "TrackName", // GetString1207
            "BestLap", // GetString1208
            "AheadName", // GetString1209
            "AheadPosition", // GetString1210
            "AheadGap", // GetString1211
            "BehindName", // GetString1212
            "BehindPosition", // GetString1213
            "BehindGap", // GetString1214
            "LAPS LEFT", // GetString1223
            "FUEL STRATEGY", // GetString1225
            "TO ADD", // GetString1235
            "PER LAP", // GetString1243
            "Lap Timer", // GetString1295
            "Predictive Delta", // GetString1297
            "Sector Times", // GetString1300
            "Lap History", // GetString1303
            "Speed Trace", // GetString1305
            "G-Meter", // GetString1307
            "Tyre Temps", // GetString1310
            "Fuel Strategy", // GetString1314
            "Brake Temps", // GetString1317
            "Engine Data", // GetString1319
            "Gap Ahead", // GetString1322
            "Gap Behind", // GetString1324
            "Relative", // GetString1326
            "Weather", // GetString1328
            "Session Info", // GetString1330
            "Track Map", // GetString1332
            "Pedal Inputs", // GetString1334
            "Damage Report", // GetString1337
            "Pit Window", // GetString1339
            "Rival Watch", // GetString1341
            "Race Clock", // GetString1345
            "id", // GetString1643
            "pressed", // GetString1644
            "  —  ", // GetText1705
            " Your current licence is still active.", // GetText1706
            "Activated for ", // GetText1707
            ", order no. ", // GetText1708
            "Paste your activation key and press Activate.", // GetText1709
            "Done", // GetText1710
            "Deactivate the licence on this PC? The iFlag Pro and Racelogic features stay locked until you activate a key again.", // GetText1711
            "The licence was removed from this PC.", // GetText1712
            "Stream Deck bridge not started: ", // GetString1713
            "Pro.", // GetString1730
            "Racelogic.", // GetString1731
            "GAL", // GetString1732
            "F", // GetString1733
            "Last Lap", // GetString1734
            "Strategy.Visible", // GetString1735
            "Strategy.LapsToGo", // GetString1736
            "Strategy.LapsUnit", // GetString1737
            "Strategy.Fuel", // GetString1738
            "Strategy.FuelToFinish", // GetString1739
            "Strategy.FuelTime", // GetString1740
            "Strategy.FuelLapsLabel", // GetString1741
            "Strategy.FuelLaps", // GetString1742
            "Strategy.FuelPerLap", // GetString1743
            "Strategy.FuelPerLapLabel", // GetString1744
            "Strategy.PitCall", // GetString1745
            "Strategy.TimeLeft", // GetString1746
            "Strategy.LapTime", // GetString1747
            "Strategy.Title", // GetString1748
            "Strategy.FuelToAddColor", // GetString1749
            "Strategy.FuelToAdd", // GetString1750
            "Strategy.FuelToAddLabel", // GetString1751
            "Strategy.FuelUnit", // GetString1752
            "Strategy.Line", // GetString1753
            "Strategy.LineColor", // GetString1754
            "TC", // GetString1755
            "Both", // GetString1770
            "Flag_Green", // GetString1771
            "Flag_White", // GetString1772
            "Flag_Black", // GetString1773
            "Flag_Orange", // GetString1774
            "GreenFlag", // GetString1775
            "YellowFlag", // GetString1776
            "BlueFlag", // GetString1777
            "WhiteFlag", // GetString1778
            "BlackFlag", // GetString1779
            "Regular", // GetString1780
            "Bold", // GetString1781
            "Thin", // GetString1782
            "Block", // GetString1783
            "Square", // GetString1784
            "Italic", // GetString1785
            "Narrow", // GetString1786
            "Round", // GetString1787
            "LCD", // GetString1788
            "DalsaLor Matrix.ledsprofile", // GetString1789
            "DalsaLor LEDs.ledsprofile", // GetString1790
            "PluginsData", // GetString1791
            "Common", // GetString1792
            "MatrixSettings.json", // GetString1793
            "LedsSettings.json", // GetString1794
            ".djson", // GetString1810
            "\\.djson\\.(\\d+)\\.png$", // GetString1811
            "Flag Panel", // GetString1812
            "Gear Display", // GetString1813
            "Lap Delta", // GetString1814
            "Race Position", // GetString1815
            "Fuel Status", // GetString1816
            "pro_flag_panel", // GetString1817
            "pro_gear_display", // GetString1818
            "pro_spotter_radar", // GetString1819
            "pro_lap_delta", // GetString1820
            "pro_race_position", // GetString1821
            "pro_fuel_status", // GetString1822
            "rl_lap_timer", // GetString1823
            "rl_predictive_delta", // GetString1824
            "rl_sector_times", // GetString1825
            "rl_lap_history", // GetString1826
            "rl_speed_trace", // GetString1827
            "rl_g_meter", // GetString1828
            "rl_tyre_temps", // GetString1829
            "rl_fuel", // GetString1830
            "rl_fuel_strategy", // GetString1831
            "rl_brake_temps", // GetString1832
            "rl_engine_data", // GetString1833
            "rl_gap_ahead", // GetString1834
            "rl_gap_behind", // GetString1835
            "rl_relative", // GetString1836
            "rl_weather", // GetString1837
            "rl_session_info", // GetString1838
            "rl_track_map", // GetString1839
            "rl_pedal_inputs", // GetString1840
            "rl_damage_report", // GetString1841
            "rl_pit_window", // GetString1842
            "rl_rival_watch", // GetString1843
            "rl_pit_limiter", // GetString1844
            "rl_race_clock", // GetString1845
            "Drop a button here. Right-click to clear the key.", // GetString1850
            "bold", // BoldValue
            "cx", // CenterXAttribute
            "cy", // CenterYAttribute
            "circle", // CircleTag
            "rx", // CornerRadiusAttribute
            "end", // EndValue
            "fill", // FillAttribute
            "font-size", // FontSizeAttribute
            "font-weight", // FontWeightAttribute
            "Background", // GetBackgroundPropertyName
            "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567", // GetBase32Alphabet
            "^[-*+]\\s+", // GetBulletPattern
            "• ", // GetBulletReplacement
            "\r", // GetCarriageReturnText
            "Install now", // GetConfirmButtonText
            "application/x-www-form-urlencoded", // GetContentType
            "https://script.google.com/macros/s/YOUR_DEPLOYMENT_ID", // GetEndpointPlaceholder
            "**", // GetFirstMarkupToken
            " — ", // GetHeaderSeparator
            "Later", // GetLaterButtonText
            "\n", // GetLineSeparator
            "**Full Changelog**", // GetNotesStopMarker
            "Please don't forget to download all your profiles and dashes again, so the new features work.", // GetNoticeBannerText
            "Updated to v", // GetNoticeDialogHeading
            "DalsaLor Plugin updated", // GetNoticeDialogTitle
            "Got it", // GetOkButtonText
            "DalsaLor: update ", // GetProfileReadyLogPrefix
            " downloaded, asking to install it", // GetProfileReadyLogSuffix
            "&app=simhub-plugin", // GetReportSuffix
            "`", // GetSecondMarkupToken
            "^(#+\\s*)?(what'?s changed|new contributors)\\b|made their first contribution", // GetSkipLinePattern
            "^#{1,6}\\s*|\\s+by @[\\w.-]+ in https?://\\S+", // GetStripPattern
            "A new version of the DalsaLor Plugin has been downloaded and is ready to install. The update finishes when you close SimHub.", // GetUpdateDialogBody
            "You can also install it later from the plugin's settings page.", // GetUpdateDialogFooter
            "Update available: v", // GetUpdateDialogHeading
            "DalsaLor Plugin Update", // GetUpdateDialogTitle
            "Sec-WebSocket-Key: (.*)", // HandshakeKeyPattern
            "\r\n\r\n", // HandshakeResponseEnd
            "HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: ", // HandshakeResponseStart
            "height", // HeightAttribute
            "line", // LineTag
            "middle", // MiddleValue
            "-?(?:\\d+(?:\\.\\d*)?|\\.\\d+)(?:[eE][-+]?\\d+)?", // NumberPattern
            "d", // PathDataAttribute
            "path", // PathTag
            "points", // PointsAttribute
            "polygon", // PolygonTag
            "r", // RadiusAttribute
            "rect", // RectTag
            "round", // RoundValue
            "start", // StartValue
            "stroke", // StrokeAttribute
            "stroke-dasharray", // StrokeDashArrayAttribute
            "stroke-linecap", // StrokeLineCapAttribute
            "stroke-linejoin", // StrokeLineJoinAttribute
            "stroke-width", // StrokeWidthAttribute
            "([\\w:-]+)\\s*=\\s*\"([^\"]*)\"", // SvgAttributePattern
            "<(circle|line|polygon|rect|path)\\b([^>]*?)/?>", // SvgShapePattern
            "<text\\b([^>]*)>(.*?)</text>", // SvgTextPattern
            "text-anchor", // TextAnchorAttribute
            "258EAFA5-E914-47DA-95CA-C5AB0DC85B11", // WebSocketGuid
            "width", // WidthAttribute
            "x1", // X1Attribute
            "x2", // X2Attribute
            "x", // XAttribute
            "y1", // Y1Attribute
            "y2", // Y2Attribute
            "y", // YAttribute
            "00110000", // dgq
            "11000000", // dgx
            "11110000", // dgz
            "11100000", // dha
            "00001100", // dhc
            "01100000", // dhf
            "00011000", // dht
            "10100101", // dig
            "00001111", // djg
            "00001110", // djj
            "00001000", // djn
            "#E10600", // dkh
            "DalsaLor-SimHub-Plugin-Updater", // dpp
            "https://api.github.com/repos/DalsaLor/dalsalor-simhub-plugin/releases/latest", // dpq
            "tag_name", // dpr
            "assets", // dps
            "name", // dpt
            ".dll", // dpu
            "browser_download_url", // dpv
            "body", // dpw
            "DalsaLor: update check failed: HTTP {0} from {1}", // dpx
            "DalsaLor: update install failed: ", // dpy
            "1 == 0", // dpz
            "Layer {0}", // dqa
            "TargetDevice", // dqb
            "LoopCount", // dqc
            "FrameStep", // dqd
            "DisplayName", // dqe
            "MatrixAnimation", // dqf
            "IsActive", // dqg
            "UseCondition", // dqh
            "Opacity", // dqi
            "SpeedFactor", // dqj
            "MatrixGroupContainer", // dqk
            "00000100", // dql
            "00000010", // dqm
            "11100111", // dqn
            "10011001", // dqo
            "SIM WORKS", // dqp
            "SimHub action ", // dqq
            "[SydeVio.Lights.SpotterLeftOn]", // GetString618
            "[SydeVio.Lights.SpotterRightOn]", // GetString621
            "[SydeVio.Lights.FlagOn.", // GetString685
            "isnull([SydeVio.Settings.FlagsOnLeft], false) && ", // GetString692
            "isnull([SydeVio.Settings.FlagsOnRight], false) && ", // GetString694
            "The update finishes when SimHub is closed.", // GetText84
            "''", // GetString1959
        };

        static StringCache()
        {
            Data = System.Text.Encoding.UTF8.GetBytes(string.Concat(Table));
            Cache = new string[1960];
        }

        public static string GetString701() => Cache[701] ?? Decode(701, 15645, 8);
        public static string GetString702() => Cache[702] ?? Decode(702, 15653, 8);
        public static string GetString703() => Cache[703] ?? Decode(703, 15661, 8);
        public static string GetString704() => Cache[704] ?? Decode(704, 15669, 8);
        public static string GetString705() => Cache[705] ?? Decode(705, 15677, 8);
        public static string GetString706() => Cache[706] ?? Decode(706, 15685, 8);
        public static string GetString707() => Cache[707] ?? Decode(707, 15693, 8);
        public static string GetString708() => Cache[708] ?? Decode(708, 15701, 23);
        public static string GetString709() => Cache[709] ?? Decode(709, 15724, 91);
        public static string GetString710() => Cache[710] ?? Decode(710, 15815, 24);
        public static string GetString711() => Cache[711] ?? Decode(711, 15839, 92);
        public static string GetString712() => Cache[712] ?? Decode(712, 15931, 21);
        public static string GetString713() => Cache[713] ?? Decode(713, 15952, 89);
        public static string GetString714() => Cache[714] ?? Decode(714, 16041, 23);
        public static string GetString715() => Cache[715] ?? Decode(715, 16064, 91);
        public static string GetString716() => Cache[716] ?? Decode(716, 16155, 35);
        public static string GetString717() => Cache[717] ?? Decode(717, 16190, 2);
        public static string GetString718() => Cache[718] ?? Decode(718, 16192, 34);
        public static string GetString719() => Cache[719] ?? Decode(719, 16226, 7);
        public static string GetString720() => Cache[720] ?? Decode(720, 16233, 22);
        public static string GetString721() => Cache[721] ?? Decode(721, 16255, 4);
        public static string GetString722() => Cache[722] ?? Decode(722, 16259, 5);
        public static string GetString723() => Cache[723] ?? Decode(723, 16264, 5);
        public static string GetString724() => Cache[724] ?? Decode(724, 16269, 16);
        public static string GetString725() => Cache[725] ?? Decode(725, 16285, 3);
        public static string GetString726() => Cache[726] ?? Decode(726, 16288, 50);
        public static string GetString727() => Cache[727] ?? Decode(727, 16338, 14);
        public static string GetString728() => Cache[728] ?? Decode(728, 16352, 48);
        public static string GetString729() => Cache[729] ?? Decode(729, 16400, 15);
        public static string GetString730() => Cache[730] ?? Decode(730, 16415, 49);
        public static string GetString731() => Cache[731] ?? Decode(731, 16464, 42);
        public static string GetString732() => Cache[732] ?? Decode(732, 16506, 12);
        public static string GetString733() => Cache[733] ?? Decode(733, 16518, 27);
        public static string GetString734() => Cache[734] ?? Decode(734, 16545, 91);
        public static string GetString735() => Cache[735] ?? Decode(735, 16636, 25);
        public static string GetString736() => Cache[736] ?? Decode(736, 16661, 89);
        public static string GetString737() => Cache[737] ?? Decode(737, 16750, 26);
        public static string GetString738() => Cache[738] ?? Decode(738, 16776, 90);
        public static string GetString739() => Cache[739] ?? Decode(739, 16866, 7);
        public static string GetString740() => Cache[740] ?? Decode(740, 16873, 19);
        public static string GetString741() => Cache[741] ?? Decode(741, 16892, 86);
        public static string GetString742() => Cache[742] ?? Decode(742, 16978, 17);
        public static string GetString743() => Cache[743] ?? Decode(743, 16995, 84);
        public static string GetString744() => Cache[744] ?? Decode(744, 17079, 18);
        public static string GetString745() => Cache[745] ?? Decode(745, 17097, 85);
        public static string GetString746() => Cache[746] ?? Decode(746, 17182, 7);
        public static string GetString747() => Cache[747] ?? Decode(747, 17189, 19);
        public static string GetString748() => Cache[748] ?? Decode(748, 17208, 84);
        public static string GetString749() => Cache[749] ?? Decode(749, 17292, 17);
        public static string GetString750() => Cache[750] ?? Decode(750, 17309, 82);
        public static string GetString751() => Cache[751] ?? Decode(751, 17391, 18);
        public static string GetString752() => Cache[752] ?? Decode(752, 17409, 83);
        public static string GetString753() => Cache[753] ?? Decode(753, 17492, 5);
        public static string GetString754() => Cache[754] ?? Decode(754, 17497, 5);
        public static string GetString755() => Cache[755] ?? Decode(755, 17502, 5);
        public static string GetString756() => Cache[756] ?? Decode(756, 17507, 3);
        public static string GetString757() => Cache[757] ?? Decode(757, 17510, 3);
        public static string GetString758() => Cache[758] ?? Decode(758, 17513, 5);
        public static string GetString759() => Cache[759] ?? Decode(759, 17518, 5);
        public static string GetString760() => Cache[760] ?? Decode(760, 17523, 5);
        public static string GetString761() => Cache[761] ?? Decode(761, 17528, 5);
        public static string GetString762() => Cache[762] ?? Decode(762, 17533, 5);
        public static string GetString763() => Cache[763] ?? Decode(763, 17538, 5);
        public static string GetString764() => Cache[764] ?? Decode(764, 17543, 5);
        public static string GetString765() => Cache[765] ?? Decode(765, 17548, 5);
        public static string GetString766() => Cache[766] ?? Decode(766, 17553, 7);
        public static string GetString767() => Cache[767] ?? Decode(767, 17560, 7);
        public static string GetString768() => Cache[768] ?? Decode(768, 17567, 24);
        public static string GetString769() => Cache[769] ?? Decode(769, 17591, 134);
        public static string GetString770() => Cache[770] ?? Decode(770, 17725, 22);
        public static string GetString771() => Cache[771] ?? Decode(771, 17747, 132);
        public static string GetString772() => Cache[772] ?? Decode(772, 17879, 23);
        public static string GetString773() => Cache[773] ?? Decode(773, 17902, 133);
        public static string GetString774() => Cache[774] ?? Decode(774, 18035, 19);
        public static string GetString775() => Cache[775] ?? Decode(775, 18054, 134);
        public static string GetString776() => Cache[776] ?? Decode(776, 18188, 17);
        public static string GetString777() => Cache[777] ?? Decode(777, 18205, 132);
        public static string GetString778() => Cache[778] ?? Decode(778, 18337, 18);
        public static string GetString779() => Cache[779] ?? Decode(779, 18355, 133);
        public static string GetString780() => Cache[780] ?? Decode(780, 18488, 21);
        public static string GetString781() => Cache[781] ?? Decode(781, 18509, 40);
        public static string GetString782() => Cache[782] ?? Decode(782, 18549, 21);
        public static string GetString783() => Cache[783] ?? Decode(783, 18570, 3);
        public static string GetString784() => Cache[784] ?? Decode(784, 18573, 5);
        public static string GetString785() => Cache[785] ?? Decode(785, 18578, 3);
        public static string GetString786() => Cache[786] ?? Decode(786, 18581, 10);
        public static string GetString787() => Cache[787] ?? Decode(787, 18591, 13);
        public static string GetString788() => Cache[788] ?? Decode(788, 18604, 19);
        public static string GetString789() => Cache[789] ?? Decode(789, 18623, 5);
        public static string GetString790() => Cache[790] ?? Decode(790, 18628, 7);
        public static string GetString791() => Cache[791] ?? Decode(791, 18635, 9);
        public static string GetString792() => Cache[792] ?? Decode(792, 18644, 11);
        public static string GetString793() => Cache[793] ?? Decode(793, 18655, 7);
        public static string GetString794() => Cache[794] ?? Decode(794, 18662, 18);
        public static string GetString795() => Cache[795] ?? Decode(795, 18680, 8);
        public static string GetString796() => Cache[796] ?? Decode(796, 18688, 7);
        public static string GetString797() => Cache[797] ?? Decode(797, 18695, 11);
        public static string GetString798() => Cache[798] ?? Decode(798, 18706, 8);
        public static string GetString799() => Cache[799] ?? Decode(799, 18714, 12);
        public static string GetString800() => Cache[800] ?? Decode(800, 18726, 19);
        public static string GetString801() => Cache[801] ?? Decode(801, 18745, 11);
        public static string GetString802() => Cache[802] ?? Decode(802, 18756, 5);
        public static string GetString803() => Cache[803] ?? Decode(803, 18761, 15);
        public static string GetString804() => Cache[804] ?? Decode(804, 18776, 4);
        public static string GetString805() => Cache[805] ?? Decode(805, 18780, 14);
        public static string GetString806() => Cache[806] ?? Decode(806, 18794, 10);
        public static string GetString807() => Cache[807] ?? Decode(807, 18804, 16);
        public static string GetString808() => Cache[808] ?? Decode(808, 18820, 12);
        public static string GetString809() => Cache[809] ?? Decode(809, 18832, 8);
        public static string GetString810() => Cache[810] ?? Decode(810, 18840, 38);
        public static string GetString811() => Cache[811] ?? Decode(811, 18878, 4);
        public static string GetString812() => Cache[812] ?? Decode(812, 18882, 12);
        public static string GetString813() => Cache[813] ?? Decode(813, 18894, 9);
        public static string GetString814() => Cache[814] ?? Decode(814, 18903, 16);
        public static string GetString815() => Cache[815] ?? Decode(815, 18919, 13);
        public static string GetString816() => Cache[816] ?? Decode(816, 18932, 10);
        public static string GetString817() => Cache[817] ?? Decode(817, 18942, 10);
        public static string GetString818() => Cache[818] ?? Decode(818, 18952, 10);
        public static string GetString819() => Cache[819] ?? Decode(819, 18962, 10);
        public static string GetString820() => Cache[820] ?? Decode(820, 18972, 27);
        public static string GetString821() => Cache[821] ?? Decode(821, 18999, 10);
        public static string GetString822() => Cache[822] ?? Decode(822, 19009, 14);
        public static string GetString823() => Cache[823] ?? Decode(823, 19023, 15);
        public static string GetString824() => Cache[824] ?? Decode(824, 19038, 9);
        public static string GetString825() => Cache[825] ?? Decode(825, 19047, 8);
        public static string GetString826() => Cache[826] ?? Decode(826, 19055, 12);
        public static string GetString827() => Cache[827] ?? Decode(827, 19067, 16);
        public static string GetString828() => Cache[828] ?? Decode(828, 19083, 9);
        public static string GetString829() => Cache[829] ?? Decode(829, 19092, 10);
        public static string GetString830() => Cache[830] ?? Decode(830, 19102, 29);
        public static string GetString831() => Cache[831] ?? Decode(831, 19131, 4);
        public static string GetString832() => Cache[832] ?? Decode(832, 19135, 33);
        public static string GetString833() => Cache[833] ?? Decode(833, 19168, 22);
        public static string GetString834() => Cache[834] ?? Decode(834, 19190, 6);
        public static string GetString835() => Cache[835] ?? Decode(835, 19196, 9);
        public static string GetString836() => Cache[836] ?? Decode(836, 19205, 27);
        public static string GetString837() => Cache[837] ?? Decode(837, 19232, 8);
        public static string GetString838() => Cache[838] ?? Decode(838, 19240, 14);
        public static string GetString839() => Cache[839] ?? Decode(839, 19254, 1);
        public static string GetString840() => Cache[840] ?? Decode(840, 19255, 1);
        public static string GetString841() => Cache[841] ?? Decode(841, 19256, 61);
        public static string GetString842() => Cache[842] ?? Decode(842, 19317, 48);
        public static string GetString843() => Cache[843] ?? Decode(843, 19365, 23);
        public static string GetString844() => Cache[844] ?? Decode(844, 19388, 29);
        public static string GetString845() => Cache[845] ?? Decode(845, 19417, 33);
        public static string GetString846() => Cache[846] ?? Decode(846, 19450, 45);
        public static string GetString847() => Cache[847] ?? Decode(847, 19495, 15);
        public static string GetString848() => Cache[848] ?? Decode(848, 19510, 8);
        public static string GetString849() => Cache[849] ?? Decode(849, 19518, 7);
        public static string GetString850() => Cache[850] ?? Decode(850, 19525, 2);
        public static string GetString851() => Cache[851] ?? Decode(851, 19527, 4);
        public static string GetString852() => Cache[852] ?? Decode(852, 19531, 10);
        public static string GetString853() => Cache[853] ?? Decode(853, 19541, 28);
        public static string GetString854() => Cache[854] ?? Decode(854, 19569, 18);
        public static string GetString855() => Cache[855] ?? Decode(855, 19587, 38);
        public static string GetString856() => Cache[856] ?? Decode(856, 19625, 40);
        public static string GetString857() => Cache[857] ?? Decode(857, 19665, 8);
        public static string GetString858() => Cache[858] ?? Decode(858, 19673, 11);
        public static string GetString859() => Cache[859] ?? Decode(859, 19684, 14);
        public static string GetString860() => Cache[860] ?? Decode(860, 19698, 14);
        public static string GetString861() => Cache[861] ?? Decode(861, 19712, 13);
        public static string GetString862() => Cache[862] ?? Decode(862, 19725, 17);
        public static string GetString863() => Cache[863] ?? Decode(863, 19742, 16);
        public static string GetString864() => Cache[864] ?? Decode(864, 19758, 15);
        public static string GetString865() => Cache[865] ?? Decode(865, 19773, 19);
        public static string GetString866() => Cache[866] ?? Decode(866, 19792, 43);
        public static string GetString867() => Cache[867] ?? Decode(867, 19835, 8);
        public static string GetString868() => Cache[868] ?? Decode(868, 19843, 12);
        public static string GetString869() => Cache[869] ?? Decode(869, 19855, 19);
        public static string GetString870() => Cache[870] ?? Decode(870, 19874, 25);
        public static string GetString871() => Cache[871] ?? Decode(871, 19899, 1);
        public static string GetString872() => Cache[872] ?? Decode(872, 19900, 6);
        public static string GetString873() => Cache[873] ?? Decode(873, 19906, 33);
        public static string GetString874() => Cache[874] ?? Decode(874, 19939, 24);
        public static string GetString875() => Cache[875] ?? Decode(875, 19963, 4);
        public static string GetString876() => Cache[876] ?? Decode(876, 19967, 7);
        public static string GetString877() => Cache[877] ?? Decode(877, 19974, 2);
        public static string GetString878() => Cache[878] ?? Decode(878, 19976, 1);
        public static string GetString879() => Cache[879] ?? Decode(879, 19977, 24);
        public static string GetString880() => Cache[880] ?? Decode(880, 20001, 5);
        public static string GetString881() => Cache[881] ?? Decode(881, 20006, 30);
        public static string GetString882() => Cache[882] ?? Decode(882, 20036, 12);
        public static string GetString883() => Cache[883] ?? Decode(883, 20048, 53);
        public static string GetString884() => Cache[884] ?? Decode(884, 20101, 36);
        public static string GetString885() => Cache[885] ?? Decode(885, 20137, 24);
        public static string GetString886() => Cache[886] ?? Decode(886, 20161, 5);
        public static string GetString887() => Cache[887] ?? Decode(887, 20166, 5);
        public static string GetString888() => Cache[888] ?? Decode(888, 20171, 1);
        public static string GetString889() => Cache[889] ?? Decode(889, 20172, 9);
        public static string GetString890() => Cache[890] ?? Decode(890, 20181, 3);
        public static string GetString891() => Cache[891] ?? Decode(891, 20184, 9);
        public static string GetString892() => Cache[892] ?? Decode(892, 20193, 9);
        public static string GetString893() => Cache[893] ?? Decode(893, 20202, 6);
        public static string GetString894() => Cache[894] ?? Decode(894, 20208, 3);
        public static string GetString895() => Cache[895] ?? Decode(895, 20211, 3);
        public static string GetString896() => Cache[896] ?? Decode(896, 20214, 3);
        public static string GetString897() => Cache[897] ?? Decode(897, 20217, 3);
        public static string GetString898() => Cache[898] ?? Decode(898, 20220, 6);
        public static string GetString899() => Cache[899] ?? Decode(899, 20226, 49);
        public static string GetString900() => Cache[900] ?? Decode(900, 20275, 40);
        public static string GetString901() => Cache[901] ?? Decode(901, 20315, 7);
        public static string GetString902() => Cache[902] ?? Decode(902, 20322, 9);
        public static string GetString903() => Cache[903] ?? Decode(903, 20331, 7);
        public static string GetString904() => Cache[904] ?? Decode(904, 20338, 45);
        public static string GetString905() => Cache[905] ?? Decode(905, 20383, 45);
        public static string GetString906() => Cache[906] ?? Decode(906, 20428, 45);
        public static string GetString907() => Cache[907] ?? Decode(907, 20473, 4);
        public static string GetString908() => Cache[908] ?? Decode(908, 20477, 14);
        public static string GetString909() => Cache[909] ?? Decode(909, 20491, 15);
        public static string GetString910() => Cache[910] ?? Decode(910, 20506, 13);
        public static string GetString911() => Cache[911] ?? Decode(911, 20519, 15);
        public static string GetString912() => Cache[912] ?? Decode(912, 20534, 19);
        public static string GetString913() => Cache[913] ?? Decode(913, 20553, 12);
        public static string GetString914() => Cache[914] ?? Decode(914, 20565, 62);
        public static string GetString915() => Cache[915] ?? Decode(915, 20627, 54);
        public static string GetString916() => Cache[916] ?? Decode(916, 20681, 4);
        public static string GetString917() => Cache[917] ?? Decode(917, 20685, 7);
        public static string GetString918() => Cache[918] ?? Decode(918, 20692, 10);
        public static string GetString919() => Cache[919] ?? Decode(919, 20702, 12);
        public static string GetString920() => Cache[920] ?? Decode(920, 20714, 5);
        public static string GetString921() => Cache[921] ?? Decode(921, 20719, 7);
        public static string GetString922() => Cache[922] ?? Decode(922, 20726, 6);
        public static string GetString923() => Cache[923] ?? Decode(923, 20732, 6);
        public static string GetString924() => Cache[924] ?? Decode(924, 20738, 8);
        public static string GetString925() => Cache[925] ?? Decode(925, 20746, 6);
        public static string GetString926() => Cache[926] ?? Decode(926, 20752, 11);
        public static string GetString927() => Cache[927] ?? Decode(927, 20763, 10);
        public static string GetString928() => Cache[928] ?? Decode(928, 20773, 7);
        public static string GetString929() => Cache[929] ?? Decode(929, 20780, 13);
        public static string GetString930() => Cache[930] ?? Decode(930, 20793, 6);
        public static string GetString931() => Cache[931] ?? Decode(931, 20799, 3);
        public static string GetString932() => Cache[932] ?? Decode(932, 20802, 12);
        public static string GetString933() => Cache[933] ?? Decode(933, 20814, 12);
        public static string GetString934() => Cache[934] ?? Decode(934, 20826, 6);
        public static string GetString935() => Cache[935] ?? Decode(935, 20832, 6);
        public static string GetString936() => Cache[936] ?? Decode(936, 20838, 7);
        public static string GetString937() => Cache[937] ?? Decode(937, 20845, 4);
        public static string GetString938() => Cache[938] ?? Decode(938, 20849, 5);
        public static string GetString939() => Cache[939] ?? Decode(939, 20854, 7);
        public static string GetString940() => Cache[940] ?? Decode(940, 20861, 13);
        public static string GetString941() => Cache[941] ?? Decode(941, 20874, 10);
        public static string GetString942() => Cache[942] ?? Decode(942, 20884, 12);
        public static string GetString943() => Cache[943] ?? Decode(943, 20896, 7);
        public static string GetString944() => Cache[944] ?? Decode(944, 20903, 10);
        public static string GetString945() => Cache[945] ?? Decode(945, 20913, 9);
        public static string GetString946() => Cache[946] ?? Decode(946, 20922, 11);
        public static string GetString947() => Cache[947] ?? Decode(947, 20933, 12);
        public static string GetString948() => Cache[948] ?? Decode(948, 20945, 26);
        public static string GetString949() => Cache[949] ?? Decode(949, 20971, 7);
        public static string GetString950() => Cache[950] ?? Decode(950, 20978, 6);
        public static string GetString951() => Cache[951] ?? Decode(951, 20984, 1);
        public static string GetString952() => Cache[952] ?? Decode(952, 20985, 11);
        public static string GetString953() => Cache[953] ?? Decode(953, 20996, 12);
        public static string GetString954() => Cache[954] ?? Decode(954, 21008, 2);
        public static string GetString955() => Cache[955] ?? Decode(955, 21010, 3);
        public static string GetString956() => Cache[956] ?? Decode(956, 21013, 8);
        public static string GetString957() => Cache[957] ?? Decode(957, 21021, 4);
        public static string GetString958() => Cache[958] ?? Decode(958, 21025, 8);
        public static string GetString959() => Cache[959] ?? Decode(959, 21033, 42);
        public static string GetString960() => Cache[960] ?? Decode(960, 21075, 4);
        public static string GetString961() => Cache[961] ?? Decode(961, 21079, 7);
        public static string GetString962() => Cache[962] ?? Decode(962, 21086, 8);
        public static string GetString963() => Cache[963] ?? Decode(963, 21094, 9);
        public static string GetString964() => Cache[964] ?? Decode(964, 21103, 9);
        public static string GetString965() => Cache[965] ?? Decode(965, 21112, 9);
        public static string GetString966() => Cache[966] ?? Decode(966, 21121, 9);
        public static string GetString967() => Cache[967] ?? Decode(967, 21130, 9);
        public static string GetString968() => Cache[968] ?? Decode(968, 21139, 9);
        public static string GetString969() => Cache[969] ?? Decode(969, 21148, 9);
        public static string GetString970() => Cache[970] ?? Decode(970, 21157, 4);
        public static string GetString971() => Cache[971] ?? Decode(971, 21161, 1);
        public static string GetString972() => Cache[972] ?? Decode(972, 21162, 51);
        public static string GetString973() => Cache[973] ?? Decode(973, 21213, 5);
        public static string GetString974() => Cache[974] ?? Decode(974, 21218, 9);
        public static string GetString975() => Cache[975] ?? Decode(975, 21227, 9);
        public static string GetString976() => Cache[976] ?? Decode(976, 21236, 9);
        public static string GetString977() => Cache[977] ?? Decode(977, 21245, 3);
        public static string GetString978() => Cache[978] ?? Decode(978, 21248, 3);
        public static string GetString979() => Cache[979] ?? Decode(979, 21251, 9);
        public static string GetString980() => Cache[980] ?? Decode(980, 21260, 9);
        public static string GetString981() => Cache[981] ?? Decode(981, 21269, 9);
        public static string GetString982() => Cache[982] ?? Decode(982, 21278, 9);
        public static string GetString983() => Cache[983] ?? Decode(983, 21287, 1);
        public static string GetString984() => Cache[984] ?? Decode(984, 21288, 1);
        public static string GetString985() => Cache[985] ?? Decode(985, 21289, 1);
        public static string GetString986() => Cache[986] ?? Decode(986, 21290, 9);
        public static string GetString987() => Cache[987] ?? Decode(987, 21299, 9);
        public static string GetString988() => Cache[988] ?? Decode(988, 21308, 9);
        public static string GetString989() => Cache[989] ?? Decode(989, 21317, 2);
        public static string GetString990() => Cache[990] ?? Decode(990, 21319, 6);
        public static string GetString991() => Cache[991] ?? Decode(991, 21325, 2);
        public static string GetString992() => Cache[992] ?? Decode(992, 21327, 2);
        public static string GetString993() => Cache[993] ?? Decode(993, 21329, 2);
        public static string GetString994() => Cache[994] ?? Decode(994, 21331, 2);
        public static string GetString995() => Cache[995] ?? Decode(995, 21333, 6);
        public static string GetString996() => Cache[996] ?? Decode(996, 21339, 6);
        public static string GetString997() => Cache[997] ?? Decode(997, 21345, 6);
        public static string GetString998() => Cache[998] ?? Decode(998, 21351, 5);
        public static string GetString999() => Cache[999] ?? Decode(999, 21356, 5);
        public static string GetString1000() => Cache[1000] ?? Decode(1000, 21361, 5);
        public static string GetString1001() => Cache[1001] ?? Decode(1001, 21366, 12);
        public static string GetString1002() => Cache[1002] ?? Decode(1002, 21378, 3);
        public static string GetString1003() => Cache[1003] ?? Decode(1003, 21381, 3);
        public static string GetString1004() => Cache[1004] ?? Decode(1004, 21384, 2);
        public static string GetString1005() => Cache[1005] ?? Decode(1005, 21386, 7);
        public static string GetString1006() => Cache[1006] ?? Decode(1006, 21393, 3);
        public static string GetString1007() => Cache[1007] ?? Decode(1007, 21396, 4);
        public static string GetString1008() => Cache[1008] ?? Decode(1008, 21400, 8);
        public static string GetString1009() => Cache[1009] ?? Decode(1009, 21408, 7);
        public static string GetString1010() => Cache[1010] ?? Decode(1010, 21415, 9);
        public static string GetString1011() => Cache[1011] ?? Decode(1011, 21424, 9);
        public static string GetString1012() => Cache[1012] ?? Decode(1012, 21433, 9);
        public static string GetString1013() => Cache[1013] ?? Decode(1013, 21442, 9);
        public static string GetString1014() => Cache[1014] ?? Decode(1014, 21451, 3);
        public static string GetString1015() => Cache[1015] ?? Decode(1015, 21454, 2);
        public static string GetString1016() => Cache[1016] ?? Decode(1016, 21456, 41);
        public static string GetString1017() => Cache[1017] ?? Decode(1017, 21497, 9);
        public static string GetString1018() => Cache[1018] ?? Decode(1018, 21506, 9);
        public static string GetString1019() => Cache[1019] ?? Decode(1019, 21515, 16);
        public static string GetString1020() => Cache[1020] ?? Decode(1020, 21531, 53);
        public static string GetString1021() => Cache[1021] ?? Decode(1021, 21584, 12);
        public static string GetString1022() => Cache[1022] ?? Decode(1022, 21596, 62);
        public static string GetString1023() => Cache[1023] ?? Decode(1023, 21658, 49);
        public static string GetString1024() => Cache[1024] ?? Decode(1024, 21707, 18);
        public static string GetString1025() => Cache[1025] ?? Decode(1025, 21725, 15);
        public static string GetString1026() => Cache[1026] ?? Decode(1026, 21740, 1);
        public static string GetString1027() => Cache[1027] ?? Decode(1027, 21741, 6);
        public static string GetString1028() => Cache[1028] ?? Decode(1028, 21747, 23);
        public static string GetString1029() => Cache[1029] ?? Decode(1029, 21770, 10);
        public static string GetString1030() => Cache[1030] ?? Decode(1030, 21780, 13);
        public static string GetString1031() => Cache[1031] ?? Decode(1031, 21793, 7);
        public static string GetString1032() => Cache[1032] ?? Decode(1032, 21800, 15);
        public static string GetString1033() => Cache[1033] ?? Decode(1033, 21815, 2);
        public static string GetString1034() => Cache[1034] ?? Decode(1034, 21817, 9);
        public static string GetString1035() => Cache[1035] ?? Decode(1035, 21826, 9);
        public static string GetString1036() => Cache[1036] ?? Decode(1036, 21835, 9);
        public static string GetString1037() => Cache[1037] ?? Decode(1037, 21844, 1);
        public static string GetString1038() => Cache[1038] ?? Decode(1038, 21845, 18);
        public static string GetString1039() => Cache[1039] ?? Decode(1039, 21863, 45);
        public static string GetString1041() => Cache[1041] ?? Decode(1041, 21908, 12);
        public static string GetString1042() => Cache[1042] ?? Decode(1042, 21920, 9);
        public static string GetString1043() => Cache[1043] ?? Decode(1043, 21929, 8);
        public static string GetString1044() => Cache[1044] ?? Decode(1044, 21937, 9);
        public static string GetString1045() => Cache[1045] ?? Decode(1045, 21946, 9);
        public static string GetString1046() => Cache[1046] ?? Decode(1046, 21955, 9);
        public static string GetString1047() => Cache[1047] ?? Decode(1047, 21964, 14);
        public static string GetString1048() => Cache[1048] ?? Decode(1048, 21978, 9);
        public static string GetString1049() => Cache[1049] ?? Decode(1049, 21987, 13);
        public static string GetString1050() => Cache[1050] ?? Decode(1050, 22000, 13);
        public static string GetString1051() => Cache[1051] ?? Decode(1051, 22013, 14);
        public static string GetString1052() => Cache[1052] ?? Decode(1052, 22027, 9);
        public static string GetString1053() => Cache[1053] ?? Decode(1053, 22036, 10);
        public static string GetString1054() => Cache[1054] ?? Decode(1054, 22046, 13);
        public static string GetString1055() => Cache[1055] ?? Decode(1055, 22059, 13);
        public static string GetString1056() => Cache[1056] ?? Decode(1056, 22072, 7);
        public static string GetString1057() => Cache[1057] ?? Decode(1057, 22079, 8);
        public static string GetString1058() => Cache[1058] ?? Decode(1058, 22087, 12);
        public static string GetString1059() => Cache[1059] ?? Decode(1059, 22099, 15);
        public static string GetString1060() => Cache[1060] ?? Decode(1060, 22114, 14);
        public static string GetString1061() => Cache[1061] ?? Decode(1061, 22128, 12);
        public static string GetString1062() => Cache[1062] ?? Decode(1062, 22140, 12);
        public static string GetString1063() => Cache[1063] ?? Decode(1063, 22152, 10);
        public static string GetString1064() => Cache[1064] ?? Decode(1064, 22162, 10);
        public static string GetString1065() => Cache[1065] ?? Decode(1065, 22172, 13);
        public static string GetString1066() => Cache[1066] ?? Decode(1066, 22185, 10);
        public static string GetString1067() => Cache[1067] ?? Decode(1067, 22195, 9);
        public static string GetString1068() => Cache[1068] ?? Decode(1068, 22204, 10);
        public static string GetString1069() => Cache[1069] ?? Decode(1069, 22214, 6);
        public static string GetString1070() => Cache[1070] ?? Decode(1070, 22220, 8);
        public static string GetString1071() => Cache[1071] ?? Decode(1071, 22228, 9);
        public static string GetString1072() => Cache[1072] ?? Decode(1072, 22237, 8);
        public static string GetString1073() => Cache[1073] ?? Decode(1073, 22245, 8);
        public static string GetString1074() => Cache[1074] ?? Decode(1074, 22253, 12);
        public static string GetString1075() => Cache[1075] ?? Decode(1075, 22265, 8);
        public static string GetString1076() => Cache[1076] ?? Decode(1076, 22273, 13);
        public static string GetString1077() => Cache[1077] ?? Decode(1077, 22286, 12);
        public static string GetString1078() => Cache[1078] ?? Decode(1078, 22298, 13);
        public static string GetString1079() => Cache[1079] ?? Decode(1079, 22311, 10);
        public static string GetString1080() => Cache[1080] ?? Decode(1080, 22321, 15);
        public static string GetString1081() => Cache[1081] ?? Decode(1081, 22336, 14);
        public static string GetString1082() => Cache[1082] ?? Decode(1082, 22350, 11);
        public static string GetString1083() => Cache[1083] ?? Decode(1083, 22361, 11);
        public static string GetString1084() => Cache[1084] ?? Decode(1084, 22372, 4);
        public static string GetString1085() => Cache[1085] ?? Decode(1085, 22376, 5);
        public static string GetString1086() => Cache[1086] ?? Decode(1086, 22381, 7);
        public static string GetString1087() => Cache[1087] ?? Decode(1087, 22388, 15);
        public static string GetString1088() => Cache[1088] ?? Decode(1088, 22403, 10);
        public static string GetString1089() => Cache[1089] ?? Decode(1089, 22413, 8);
        public static string GetString1090() => Cache[1090] ?? Decode(1090, 22421, 16);
        public static string GetString1091() => Cache[1091] ?? Decode(1091, 22437, 16);
        public static string GetString1092() => Cache[1092] ?? Decode(1092, 22453, 5);
        public static string GetString1093() => Cache[1093] ?? Decode(1093, 22458, 1);
        public static string GetString1094() => Cache[1094] ?? Decode(1094, 22459, 5);
        public static string GetString1095() => Cache[1095] ?? Decode(1095, 22464, 3);
        public static string GetString1096() => Cache[1096] ?? Decode(1096, 22467, 6);
        public static string GetString1097() => Cache[1097] ?? Decode(1097, 22473, 3);
        public static string GetString1098() => Cache[1098] ?? Decode(1098, 22476, 8);
        public static string GetString1099() => Cache[1099] ?? Decode(1099, 22484, 10);
        public static string GetString1100() => Cache[1100] ?? Decode(1100, 22494, 5);
        public static string GetString1101() => Cache[1101] ?? Decode(1101, 22499, 2);
        public static string GetString1102() => Cache[1102] ?? Decode(1102, 22501, 2);
        public static string GetString1103() => Cache[1103] ?? Decode(1103, 22503, 2);
        public static string GetString1104() => Cache[1104] ?? Decode(1104, 22505, 4);
        public static string GetString1105() => Cache[1105] ?? Decode(1105, 22509, 4);
        public static string GetString1106() => Cache[1106] ?? Decode(1106, 22513, 8);
        public static string GetString1107() => Cache[1107] ?? Decode(1107, 22521, 10);
        public static string GetString1108() => Cache[1108] ?? Decode(1108, 22531, 8);
        public static string GetString1109() => Cache[1109] ?? Decode(1109, 22539, 8);
        public static string GetString1110() => Cache[1110] ?? Decode(1110, 22547, 13);
        public static string GetString1111() => Cache[1111] ?? Decode(1111, 22560, 10);
        public static string GetString1112() => Cache[1112] ?? Decode(1112, 22570, 7);
        public static string GetString1113() => Cache[1113] ?? Decode(1113, 22577, 8);
        public static string GetString1114() => Cache[1114] ?? Decode(1114, 22585, 9);
        public static string GetString1115() => Cache[1115] ?? Decode(1115, 22594, 9);
        public static string GetString1116() => Cache[1116] ?? Decode(1116, 22603, 7);
        public static string GetString1117() => Cache[1117] ?? Decode(1117, 22610, 9);
        public static string GetString1118() => Cache[1118] ?? Decode(1118, 22619, 5);
        public static string GetString1119() => Cache[1119] ?? Decode(1119, 22624, 11);
        public static string GetString1120() => Cache[1120] ?? Decode(1120, 22635, 13);
        public static string GetString1121() => Cache[1121] ?? Decode(1121, 22648, 14);
        public static string GetString1122() => Cache[1122] ?? Decode(1122, 22662, 10);
        public static string GetString1123() => Cache[1123] ?? Decode(1123, 22672, 11);
        public static string GetString1124() => Cache[1124] ?? Decode(1124, 22683, 8);
        public static string GetString1125() => Cache[1125] ?? Decode(1125, 22691, 6);
        public static string GetString1126() => Cache[1126] ?? Decode(1126, 22697, 12);
        public static string GetString1127() => Cache[1127] ?? Decode(1127, 22709, 9);
        public static string GetString1128() => Cache[1128] ?? Decode(1128, 22718, 10);
        public static string GetString1129() => Cache[1129] ?? Decode(1129, 22728, 12);
        public static string GetString1130() => Cache[1130] ?? Decode(1130, 22740, 15);
        public static string GetString1131() => Cache[1131] ?? Decode(1131, 22755, 16);
        public static string GetString1132() => Cache[1132] ?? Decode(1132, 22771, 13);
        public static string GetString1133() => Cache[1133] ?? Decode(1133, 22784, 10);
        public static string GetString1134() => Cache[1134] ?? Decode(1134, 22794, 10);
        public static string GetString1135() => Cache[1135] ?? Decode(1135, 22804, 2);
        public static string GetString1136() => Cache[1136] ?? Decode(1136, 22806, 8);
        public static string GetString1137() => Cache[1137] ?? Decode(1137, 22814, 6);
        public static string GetString1138() => Cache[1138] ?? Decode(1138, 22820, 3);
        public static string GetString1139() => Cache[1139] ?? Decode(1139, 22823, 4);
        public static string GetString1140() => Cache[1140] ?? Decode(1140, 22827, 25);
        public static string GetString1141() => Cache[1141] ?? Decode(1141, 22852, 14);
        public static string GetString1142() => Cache[1142] ?? Decode(1142, 22866, 20);
        public static string GetString1143() => Cache[1143] ?? Decode(1143, 22886, 11);
        public static string GetString1144() => Cache[1144] ?? Decode(1144, 22897, 17);
        public static string GetString1145() => Cache[1145] ?? Decode(1145, 22914, 15);
        public static string GetString1146() => Cache[1146] ?? Decode(1146, 22929, 27);
        public static string GetString1147() => Cache[1147] ?? Decode(1147, 22956, 34);
        public static string GetString1148() => Cache[1148] ?? Decode(1148, 22990, 42);
        public static string GetString1149() => Cache[1149] ?? Decode(1149, 23032, 32);
        public static string GetString1150() => Cache[1150] ?? Decode(1150, 23064, 36);
        public static string GetString1151() => Cache[1151] ?? Decode(1151, 23100, 7);
        public static string GetString1152() => Cache[1152] ?? Decode(1152, 23107, 32);
        public static string GetString1153() => Cache[1153] ?? Decode(1153, 23139, 10);
        public static string GetString1154() => Cache[1154] ?? Decode(1154, 23149, 49);
        public static string GetString1155() => Cache[1155] ?? Decode(1155, 23198, 46);
        public static string GetString1156() => Cache[1156] ?? Decode(1156, 23244, 46);
        public static string GetString1157() => Cache[1157] ?? Decode(1157, 23290, 40);
        public static string GetString1158() => Cache[1158] ?? Decode(1158, 23330, 9);
        public static string GetString1159() => Cache[1159] ?? Decode(1159, 23339, 4);
        public static string GetString1160() => Cache[1160] ?? Decode(1160, 23343, 3);
        public static string GetString1161() => Cache[1161] ?? Decode(1161, 23346, 2);
        public static string GetString1162() => Cache[1162] ?? Decode(1162, 23348, 4);
        public static string GetString1163() => Cache[1163] ?? Decode(1163, 23352, 9);
        public static string GetString1164() => Cache[1164] ?? Decode(1164, 23361, 9);
        public static string GetString1165() => Cache[1165] ?? Decode(1165, 23370, 47);
        public static string GetString1166() => Cache[1166] ?? Decode(1166, 23417, 35);
        public static string GetString1167() => Cache[1167] ?? Decode(1167, 23452, 4);
        public static string GetString1168() => Cache[1168] ?? Decode(1168, 23456, 9);
        public static string GetString1169() => Cache[1169] ?? Decode(1169, 23465, 9);
        public static string GetString1170() => Cache[1170] ?? Decode(1170, 23474, 9);
        public static string GetString1171() => Cache[1171] ?? Decode(1171, 23483, 9);
        public static string GetString1172() => Cache[1172] ?? Decode(1172, 23492, 9);
        public static string GetString1173() => Cache[1173] ?? Decode(1173, 23501, 5);
        public static string GetString1174() => Cache[1174] ?? Decode(1174, 23506, 1);
        public static string GetString1176() => Cache[1176] ?? Decode(1176, 23507, 18);
        public static string GetString1177() => Cache[1177] ?? Decode(1177, 23525, 12);
        public static string GetString1178() => Cache[1178] ?? Decode(1178, 23537, 13);
        public static string GetString1179() => Cache[1179] ?? Decode(1179, 23550, 11);
        public static string GetString1180() => Cache[1180] ?? Decode(1180, 23561, 11);
        public static string GetString1181() => Cache[1181] ?? Decode(1181, 23572, 13);
        public static string GetString1182() => Cache[1182] ?? Decode(1182, 23585, 12);
        public static string GetString1183() => Cache[1183] ?? Decode(1183, 23597, 13);
        public static string GetString1184() => Cache[1184] ?? Decode(1184, 23610, 9);
        public static string GetString1185() => Cache[1185] ?? Decode(1185, 23619, 12);
        public static string GetString1186() => Cache[1186] ?? Decode(1186, 23631, 8);
        public static string GetString1187() => Cache[1187] ?? Decode(1187, 23639, 10);
        public static string GetString1188() => Cache[1188] ?? Decode(1188, 23649, 14);
        public static string GetString1189() => Cache[1189] ?? Decode(1189, 23663, 15);
        public static string GetString1190() => Cache[1190] ?? Decode(1190, 23678, 15);
        public static string GetString1191() => Cache[1191] ?? Decode(1191, 23693, 10);
        public static string GetString1192() => Cache[1192] ?? Decode(1192, 23703, 10);
        public static string GetString1193() => Cache[1193] ?? Decode(1193, 23713, 13);
        public static string GetString1194() => Cache[1194] ?? Decode(1194, 23726, 10);
        public static string GetString1195() => Cache[1195] ?? Decode(1195, 23736, 15);
        public static string GetString1196() => Cache[1196] ?? Decode(1196, 23751, 14);
        public static string GetString1197() => Cache[1197] ?? Decode(1197, 23765, 11);
        public static string GetString1198() => Cache[1198] ?? Decode(1198, 23776, 9);
        public static string GetString1199() => Cache[1199] ?? Decode(1199, 23785, 14);
        public static string GetString1200() => Cache[1200] ?? Decode(1200, 23799, 11);
        public static string GetString1201() => Cache[1201] ?? Decode(1201, 23810, 8);
        public static string GetString1202() => Cache[1202] ?? Decode(1202, 23818, 13);
        public static string GetString1203() => Cache[1203] ?? Decode(1203, 23831, 13);
        public static string GetString1204() => Cache[1204] ?? Decode(1204, 23844, 11);
        public static string GetString1205() => Cache[1205] ?? Decode(1205, 23855, 7);
        public static string GetString1206() => Cache[1206] ?? Decode(1206, 23862, 15);
        public static string GetString1207() => Cache[1207] ?? Decode(1207, 23877, 9);
        public static string GetString1208() => Cache[1208] ?? Decode(1208, 23886, 7);
        public static string GetString1209() => Cache[1209] ?? Decode(1209, 23893, 9);
        public static string GetString1210() => Cache[1210] ?? Decode(1210, 23902, 13);
        public static string GetString1211() => Cache[1211] ?? Decode(1211, 23915, 8);
        public static string GetString1212() => Cache[1212] ?? Decode(1212, 23923, 10);
        public static string GetString1213() => Cache[1213] ?? Decode(1213, 23933, 14);
        public static string GetString1214() => Cache[1214] ?? Decode(1214, 23947, 9);
        public static string GetString1223() => Cache[1223] ?? Decode(1223, 23956, 9);
        public static string GetString1225() => Cache[1225] ?? Decode(1225, 23965, 13);
        public static string GetString1235() => Cache[1235] ?? Decode(1235, 23978, 6);
        public static string GetString1243() => Cache[1243] ?? Decode(1243, 23984, 7);
        public static string GetString1295() => Cache[1295] ?? Decode(1295, 23991, 9);
        public static string GetString1297() => Cache[1297] ?? Decode(1297, 24000, 16);
        public static string GetString1300() => Cache[1300] ?? Decode(1300, 24016, 12);
        public static string GetString1303() => Cache[1303] ?? Decode(1303, 24028, 11);
        public static string GetString1305() => Cache[1305] ?? Decode(1305, 24039, 11);
        public static string GetString1307() => Cache[1307] ?? Decode(1307, 24050, 7);
        public static string GetString1310() => Cache[1310] ?? Decode(1310, 24057, 10);
        public static string GetString1314() => Cache[1314] ?? Decode(1314, 24067, 13);
        public static string GetString1317() => Cache[1317] ?? Decode(1317, 24080, 11);
        public static string GetString1319() => Cache[1319] ?? Decode(1319, 24091, 11);
        public static string GetString1322() => Cache[1322] ?? Decode(1322, 24102, 9);
        public static string GetString1324() => Cache[1324] ?? Decode(1324, 24111, 10);
        public static string GetString1326() => Cache[1326] ?? Decode(1326, 24121, 8);
        public static string GetString1328() => Cache[1328] ?? Decode(1328, 24129, 7);
        public static string GetString1330() => Cache[1330] ?? Decode(1330, 24136, 12);
        public static string GetString1332() => Cache[1332] ?? Decode(1332, 24148, 9);
        public static string GetString1334() => Cache[1334] ?? Decode(1334, 24157, 12);
        public static string GetString1337() => Cache[1337] ?? Decode(1337, 24169, 13);
        public static string GetString1339() => Cache[1339] ?? Decode(1339, 24182, 10);
        public static string GetString1341() => Cache[1341] ?? Decode(1341, 24192, 11);
        public static string GetString1345() => Cache[1345] ?? Decode(1345, 24203, 10);
        public static string GetString1643() => Cache[1643] ?? Decode(1643, 24213, 2);
        public static string GetString1644() => Cache[1644] ?? Decode(1644, 24215, 7);
        public static string GetText1705() => Cache[1705] ?? Decode(1705, 24222, 7);
        public static string GetText1706() => Cache[1706] ?? Decode(1706, 24229, 38);
        public static string GetText1707() => Cache[1707] ?? Decode(1707, 24267, 14);
        public static string GetText1708() => Cache[1708] ?? Decode(1708, 24281, 12);
        public static string GetText1709() => Cache[1709] ?? Decode(1709, 24293, 45);
        public static string GetText1710() => Cache[1710] ?? Decode(1710, 24338, 4);
        public static string GetText1711() => Cache[1711] ?? Decode(1711, 24342, 115);
        public static string GetText1712() => Cache[1712] ?? Decode(1712, 24457, 37);
        public static string GetString1713() => Cache[1713] ?? Decode(1713, 24494, 32);
        public static string GetString1730() => Cache[1730] ?? Decode(1730, 24526, 4);
        public static string GetString1731() => Cache[1731] ?? Decode(1731, 24530, 10);
        public static string GetString1732() => Cache[1732] ?? Decode(1732, 24540, 3);
        public static string GetString1733() => Cache[1733] ?? Decode(1733, 24543, 1);
        public static string GetString1734() => Cache[1734] ?? Decode(1734, 24544, 8);
        public static string GetString1735() => Cache[1735] ?? Decode(1735, 24552, 16);
        public static string GetString1736() => Cache[1736] ?? Decode(1736, 24568, 17);
        public static string GetString1737() => Cache[1737] ?? Decode(1737, 24585, 17);
        public static string GetString1738() => Cache[1738] ?? Decode(1738, 24602, 13);
        public static string GetString1739() => Cache[1739] ?? Decode(1739, 24615, 21);
        public static string GetString1740() => Cache[1740] ?? Decode(1740, 24636, 17);
        public static string GetString1741() => Cache[1741] ?? Decode(1741, 24653, 22);
        public static string GetString1742() => Cache[1742] ?? Decode(1742, 24675, 17);
        public static string GetString1743() => Cache[1743] ?? Decode(1743, 24692, 19);
        public static string GetString1744() => Cache[1744] ?? Decode(1744, 24711, 24);
        public static string GetString1745() => Cache[1745] ?? Decode(1745, 24735, 16);
        public static string GetString1746() => Cache[1746] ?? Decode(1746, 24751, 17);
        public static string GetString1747() => Cache[1747] ?? Decode(1747, 24768, 16);
        public static string GetString1748() => Cache[1748] ?? Decode(1748, 24784, 14);
        public static string GetString1749() => Cache[1749] ?? Decode(1749, 24798, 23);
        public static string GetString1750() => Cache[1750] ?? Decode(1750, 24821, 18);
        public static string GetString1751() => Cache[1751] ?? Decode(1751, 24839, 23);
        public static string GetString1752() => Cache[1752] ?? Decode(1752, 24862, 17);
        public static string GetString1753() => Cache[1753] ?? Decode(1753, 24879, 13);
        public static string GetString1754() => Cache[1754] ?? Decode(1754, 24892, 18);
        public static string GetString1755() => Cache[1755] ?? Decode(1755, 24910, 2);
        public static string GetString1770() => Cache[1770] ?? Decode(1770, 24912, 4);
        public static string GetString1771() => Cache[1771] ?? Decode(1771, 24916, 10);
        public static string GetString1772() => Cache[1772] ?? Decode(1772, 24926, 10);
        public static string GetString1773() => Cache[1773] ?? Decode(1773, 24936, 10);
        public static string GetString1774() => Cache[1774] ?? Decode(1774, 24946, 11);
        public static string GetString1775() => Cache[1775] ?? Decode(1775, 24957, 9);
        public static string GetString1776() => Cache[1776] ?? Decode(1776, 24966, 10);
        public static string GetString1777() => Cache[1777] ?? Decode(1777, 24976, 8);
        public static string GetString1778() => Cache[1778] ?? Decode(1778, 24984, 9);
        public static string GetString1779() => Cache[1779] ?? Decode(1779, 24993, 9);
        public static string GetString1780() => Cache[1780] ?? Decode(1780, 25002, 7);
        public static string GetString1781() => Cache[1781] ?? Decode(1781, 25009, 4);
        public static string GetString1782() => Cache[1782] ?? Decode(1782, 25013, 4);
        public static string GetString1783() => Cache[1783] ?? Decode(1783, 25017, 5);
        public static string GetString1784() => Cache[1784] ?? Decode(1784, 25022, 6);
        public static string GetString1785() => Cache[1785] ?? Decode(1785, 25028, 6);
        public static string GetString1786() => Cache[1786] ?? Decode(1786, 25034, 6);
        public static string GetString1787() => Cache[1787] ?? Decode(1787, 25040, 5);
        public static string GetString1788() => Cache[1788] ?? Decode(1788, 25045, 3);
        public static string GetString1789() => Cache[1789] ?? Decode(1789, 25048, 27);
        public static string GetString1790() => Cache[1790] ?? Decode(1790, 25075, 25);
        public static string GetString1791() => Cache[1791] ?? Decode(1791, 25100, 11);
        public static string GetString1792() => Cache[1792] ?? Decode(1792, 25111, 6);
        public static string GetString1793() => Cache[1793] ?? Decode(1793, 25117, 19);
        public static string GetString1794() => Cache[1794] ?? Decode(1794, 25136, 17);
        public static string GetString1810() => Cache[1810] ?? Decode(1810, 25153, 6);
        public static string GetString1811() => Cache[1811] ?? Decode(1811, 25159, 20);
        public static string GetString1812() => Cache[1812] ?? Decode(1812, 25179, 10);
        public static string GetString1813() => Cache[1813] ?? Decode(1813, 25189, 12);
        public static string GetString1814() => Cache[1814] ?? Decode(1814, 25201, 9);
        public static string GetString1815() => Cache[1815] ?? Decode(1815, 25210, 13);
        public static string GetString1816() => Cache[1816] ?? Decode(1816, 25223, 11);
        public static string GetString1817() => Cache[1817] ?? Decode(1817, 25234, 14);
        public static string GetString1818() => Cache[1818] ?? Decode(1818, 25248, 16);
        public static string GetString1819() => Cache[1819] ?? Decode(1819, 25264, 17);
        public static string GetString1820() => Cache[1820] ?? Decode(1820, 25281, 13);
        public static string GetString1821() => Cache[1821] ?? Decode(1821, 25294, 17);
        public static string GetString1822() => Cache[1822] ?? Decode(1822, 25311, 15);
        public static string GetString1823() => Cache[1823] ?? Decode(1823, 25326, 12);
        public static string GetString1824() => Cache[1824] ?? Decode(1824, 25338, 19);
        public static string GetString1825() => Cache[1825] ?? Decode(1825, 25357, 15);
        public static string GetString1826() => Cache[1826] ?? Decode(1826, 25372, 14);
        public static string GetString1827() => Cache[1827] ?? Decode(1827, 25386, 14);
        public static string GetString1828() => Cache[1828] ?? Decode(1828, 25400, 10);
        public static string GetString1829() => Cache[1829] ?? Decode(1829, 25410, 13);
        public static string GetString1830() => Cache[1830] ?? Decode(1830, 25423, 7);
        public static string GetString1831() => Cache[1831] ?? Decode(1831, 25430, 16);
        public static string GetString1832() => Cache[1832] ?? Decode(1832, 25446, 14);
        public static string GetString1833() => Cache[1833] ?? Decode(1833, 25460, 14);
        public static string GetString1834() => Cache[1834] ?? Decode(1834, 25474, 12);
        public static string GetString1835() => Cache[1835] ?? Decode(1835, 25486, 13);
        public static string GetString1836() => Cache[1836] ?? Decode(1836, 25499, 11);
        public static string GetString1837() => Cache[1837] ?? Decode(1837, 25510, 10);
        public static string GetString1838() => Cache[1838] ?? Decode(1838, 25520, 15);
        public static string GetString1839() => Cache[1839] ?? Decode(1839, 25535, 12);
        public static string GetString1840() => Cache[1840] ?? Decode(1840, 25547, 15);
        public static string GetString1841() => Cache[1841] ?? Decode(1841, 25562, 16);
        public static string GetString1842() => Cache[1842] ?? Decode(1842, 25578, 13);
        public static string GetString1843() => Cache[1843] ?? Decode(1843, 25591, 14);
        public static string GetString1844() => Cache[1844] ?? Decode(1844, 25605, 14);
        public static string GetString1845() => Cache[1845] ?? Decode(1845, 25619, 13);
        public static string GetString1850() => Cache[1850] ?? Decode(1850, 25632, 49);
        public static string BoldValue() => Cache[1851] ?? Decode(1851, 25681, 4);
        public static string CenterXAttribute() => Cache[1852] ?? Decode(1852, 25685, 2);
        public static string CenterYAttribute() => Cache[1853] ?? Decode(1853, 25687, 2);
        public static string CircleTag() => Cache[1854] ?? Decode(1854, 25689, 6);
        public static string CornerRadiusAttribute() => Cache[1855] ?? Decode(1855, 25695, 2);
        public static string EndValue() => Cache[1856] ?? Decode(1856, 25697, 3);
        public static string FillAttribute() => Cache[1857] ?? Decode(1857, 25700, 4);
        public static string FontSizeAttribute() => Cache[1858] ?? Decode(1858, 25704, 9);
        public static string FontWeightAttribute() => Cache[1859] ?? Decode(1859, 25713, 11);
        public static string GetBackgroundPropertyName() => Cache[1860] ?? Decode(1860, 25724, 10);
        public static string GetBase32Alphabet() => Cache[1861] ?? Decode(1861, 25734, 32);
        public static string GetBulletPattern() => Cache[1862] ?? Decode(1862, 25766, 9);
        public static string GetBulletReplacement() => Cache[1863] ?? Decode(1863, 25775, 4);
        public static string GetCarriageReturnText() => Cache[1864] ?? Decode(1864, 25779, 1);
        public static string GetConfirmButtonText() => Cache[1865] ?? Decode(1865, 25780, 11);
        public static string GetContentType() => Cache[1866] ?? Decode(1866, 25791, 33);
        public static string GetEndpointPlaceholder() => Cache[1867] ?? Decode(1867, 25824, 53);
        public static string GetFirstMarkupToken() => Cache[1868] ?? Decode(1868, 25877, 2);
        public static string GetHeaderSeparator() => Cache[1869] ?? Decode(1869, 25879, 5);
        public static string GetLaterButtonText() => Cache[1870] ?? Decode(1870, 25884, 5);
        public static string GetLineSeparator() => Cache[1871] ?? Decode(1871, 25889, 1);
        public static string GetNotesStopMarker() => Cache[1872] ?? Decode(1872, 25890, 18);
        public static string GetNoticeBannerText() => Cache[1873] ?? Decode(1873, 25908, 93);
        public static string GetNoticeDialogHeading() => Cache[1874] ?? Decode(1874, 26001, 12);
        public static string GetNoticeDialogTitle() => Cache[1875] ?? Decode(1875, 26013, 23);
        public static string GetOkButtonText() => Cache[1876] ?? Decode(1876, 26036, 6);
        public static string GetProfileReadyLogPrefix() => Cache[1877] ?? Decode(1877, 26042, 17);
        public static string GetProfileReadyLogSuffix() => Cache[1878] ?? Decode(1878, 26059, 33);
        public static string GetReportSuffix() => Cache[1879] ?? Decode(1879, 26092, 18);
        public static string GetSecondMarkupToken() => Cache[1880] ?? Decode(1880, 26110, 1);
        public static string GetSkipLinePattern() => Cache[1881] ?? Decode(1881, 26111, 75);
        public static string GetStripPattern() => Cache[1882] ?? Decode(1882, 26186, 41);
        public static string GetUpdateDialogBody() => Cache[1883] ?? Decode(1883, 26227, 124);
        public static string GetUpdateDialogFooter() => Cache[1884] ?? Decode(1884, 26351, 62);
        public static string GetUpdateDialogHeading() => Cache[1885] ?? Decode(1885, 26413, 19);
        public static string GetUpdateDialogTitle() => Cache[1886] ?? Decode(1886, 26432, 22);
        public static string HandshakeKeyPattern() => Cache[1887] ?? Decode(1887, 26454, 23);
        public static string HandshakeResponseEnd() => Cache[1888] ?? Decode(1888, 26477, 4);
        public static string HandshakeResponseStart() => Cache[1889] ?? Decode(1889, 26481, 97);
        public static string HeightAttribute() => Cache[1890] ?? Decode(1890, 26578, 6);
        public static string LineTag() => Cache[1891] ?? Decode(1891, 26584, 4);
        public static string MiddleValue() => Cache[1892] ?? Decode(1892, 26588, 6);
        public static string NumberPattern() => Cache[1893] ?? Decode(1893, 26594, 42);
        public static string PathDataAttribute() => Cache[1894] ?? Decode(1894, 26636, 1);
        public static string PathTag() => Cache[1895] ?? Decode(1895, 26637, 4);
        public static string PointsAttribute() => Cache[1896] ?? Decode(1896, 26641, 6);
        public static string PolygonTag() => Cache[1897] ?? Decode(1897, 26647, 7);
        public static string RadiusAttribute() => Cache[1898] ?? Decode(1898, 26654, 1);
        public static string RectTag() => Cache[1899] ?? Decode(1899, 26655, 4);
        public static string RoundValue() => Cache[1900] ?? Decode(1900, 26659, 5);
        public static string StartValue() => Cache[1901] ?? Decode(1901, 26664, 5);
        public static string StrokeAttribute() => Cache[1902] ?? Decode(1902, 26669, 6);
        public static string StrokeDashArrayAttribute() => Cache[1903] ?? Decode(1903, 26675, 16);
        public static string StrokeLineCapAttribute() => Cache[1904] ?? Decode(1904, 26691, 14);
        public static string StrokeLineJoinAttribute() => Cache[1905] ?? Decode(1905, 26705, 15);
        public static string StrokeWidthAttribute() => Cache[1906] ?? Decode(1906, 26720, 12);
        public static string SvgAttributePattern() => Cache[1907] ?? Decode(1907, 26732, 25);
        public static string SvgShapePattern() => Cache[1908] ?? Decode(1908, 26757, 45);
        public static string SvgTextPattern() => Cache[1909] ?? Decode(1909, 26802, 27);
        public static string TextAnchorAttribute() => Cache[1910] ?? Decode(1910, 26829, 11);
        public static string WebSocketGuid() => Cache[1911] ?? Decode(1911, 26840, 36);
        public static string WidthAttribute() => Cache[1912] ?? Decode(1912, 26876, 5);
        public static string X1Attribute() => Cache[1913] ?? Decode(1913, 26881, 2);
        public static string X2Attribute() => Cache[1914] ?? Decode(1914, 26883, 2);
        public static string XAttribute() => Cache[1915] ?? Decode(1915, 26885, 1);
        public static string Y1Attribute() => Cache[1916] ?? Decode(1916, 26886, 2);
        public static string Y2Attribute() => Cache[1917] ?? Decode(1917, 26888, 2);
        public static string YAttribute() => Cache[1918] ?? Decode(1918, 26890, 1);
        public static string dgq() => Cache[1919] ?? Decode(1919, 26891, 8);
        public static string dgx() => Cache[1920] ?? Decode(1920, 26899, 8);
        public static string dgz() => Cache[1921] ?? Decode(1921, 26907, 8);
        public static string dha() => Cache[1922] ?? Decode(1922, 26915, 8);
        public static string dhc() => Cache[1923] ?? Decode(1923, 26923, 8);
        public static string dhf() => Cache[1924] ?? Decode(1924, 26931, 8);
        public static string dht() => Cache[1925] ?? Decode(1925, 26939, 8);
        public static string dig() => Cache[1926] ?? Decode(1926, 26947, 8);
        public static string djg() => Cache[1927] ?? Decode(1927, 26955, 8);
        public static string djj() => Cache[1928] ?? Decode(1928, 26963, 8);
        public static string djn() => Cache[1929] ?? Decode(1929, 26971, 8);
        public static string dkh() => Cache[1930] ?? Decode(1930, 26979, 7);
        public static string dpp() => Cache[1931] ?? Decode(1931, 26986, 30);
        public static string dpq() => Cache[1932] ?? Decode(1932, 27016, 76);
        public static string dpr() => Cache[1933] ?? Decode(1933, 27092, 8);
        public static string dps() => Cache[1934] ?? Decode(1934, 27100, 6);
        public static string dpt() => Cache[1935] ?? Decode(1935, 27106, 4);
        public static string dpu() => Cache[1936] ?? Decode(1936, 27110, 4);
        public static string dpv() => Cache[1937] ?? Decode(1937, 27114, 20);
        public static string dpw() => Cache[1938] ?? Decode(1938, 27134, 4);
        public static string dpx() => Cache[1939] ?? Decode(1939, 27138, 48);
        public static string dpy() => Cache[1940] ?? Decode(1940, 27186, 33);
        public static string dpz() => Cache[1941] ?? Decode(1941, 27219, 6);
        public static string dqa() => Cache[1942] ?? Decode(1942, 27225, 9);
        public static string dqb() => Cache[1943] ?? Decode(1943, 27234, 12);
        public static string dqc() => Cache[1944] ?? Decode(1944, 27246, 9);
        public static string dqd() => Cache[1945] ?? Decode(1945, 27255, 9);
        public static string dqe() => Cache[1946] ?? Decode(1946, 27264, 11);
        public static string dqf() => Cache[1947] ?? Decode(1947, 27275, 15);
        public static string dqg() => Cache[1948] ?? Decode(1948, 27290, 8);
        public static string dqh() => Cache[1949] ?? Decode(1949, 27298, 12);
        public static string dqi() => Cache[1950] ?? Decode(1950, 27310, 7);
        public static string dqj() => Cache[1951] ?? Decode(1951, 27317, 11);
        public static string dqk() => Cache[1952] ?? Decode(1952, 27328, 20);
        public static string dql() => Cache[1953] ?? Decode(1953, 27348, 8);
        public static string dqm() => Cache[1954] ?? Decode(1954, 27356, 8);
        public static string dqn() => Cache[1955] ?? Decode(1955, 27364, 8);
        public static string dqo() => Cache[1956] ?? Decode(1956, 27372, 8);
        public static string dqp() => Cache[1957] ?? Decode(1957, 27380, 9);
        public static string dqq() => Cache[1958] ?? Decode(1958, 27389, 14);
        public static string GetString1959() => Cache[1959] ?? Decode(1959, 27628, 2);
    }
}
