/*
 * Builds a water map with four corner islands joined by shallows, then fills it with player
 * starts, quest areas, terrain and resources. Main runs once, top to bottom: it sets the map size
 * from the "mapSize" variable, floods the map, builds the islands and the connection between them,
 * places players and quest areas, and then adds hills, forests, mines, animals, fish, trees and
 * nuggets. Most placements share the constraint objects made near the start, so a change to one
 * distance affects every object that uses it. The fields below hold the size presets and the
 * tracking and tech data tables.
 */
using System;
using System.Collections.Generic;
using RandomMapBuilder;


public partial class RMScript : RandomMap {
    public override void Main() {
        // Runs before anything else in Main; UtilsGT_Init is called later, only after the quest
        // areas exist.
        UtilsGT_PreInit();
        // Each SetStatusText call reports rising progress, from 0.01 here to 1.0 at the end of
        // Main.
        SetStatusText("", 0.01f);

        // The current field value, "Standard", is passed as the second argument. Any value other
        // than Small or Large keeps the standard presets of 20000 tiles and multiplier 2.
        m_MapSize = VariableGet("mapSize", m_MapSize);
        // The comparison ignores case, so "small" and "SMALL" both select the small presets.
        if (String.Compare(m_MapSize, "Small", true) == 0) {
            m_PlayerTiles = m_PlayerTilesS;

            m_MapSizeMultiplier = m_MapSizeMultiplierS;
        }
        else if (String.Compare(m_MapSize, "Large", true) == 0) {
            m_PlayerTiles = m_PlayerTilesL;

            m_MapSizeMultiplier = m_MapSizeMultiplierL;
        }

        // The side length is twice the square root of the tile count, cut to an int. Standard
        // gives 2 × √20000 ≈ 282.8, so 282; Small gives 2 × √14000 ≈ 236.6, so 236; Large gives 2
        // × √28000 ≈ 334.7, so 334. The count does not change with the number of players.
        int tilesPerSide = (int)(2.0f * Math.Sqrt(m_PlayerTiles));
        Info("Map size=" + tilesPerSide + "m x " + tilesPerSide + "m");

        // Set size.
        SetMapSize(tilesPerSide, tilesPerSide);

        // Choose which terrain to use
        GetTerrain(m_DefaultTerrain);

        // No base elevation is applied to the whole map; the islands, shallows and hills set their
        // own heights later.
        SetMapElevationParameters(ElevationType.ELEVATION_NONE, 0.01f, 7, 0.5f, 8.0f);

        // The whole map starts as water of waterType, and all land comes from the island areas
        // built below.
        InitializeAsWater(waterType, 5.0f, 2.0f);

        SetMapType(m_MapType);
        SetStatusText("", 0.1f);

        // Define areas and classes

        Class playerClass = new Class("player");
        Class cliffClass = new Class("classCliff");
        Class forestClass = new Class("forest");
        Class questClass = new Class("questTargets");
        Class bigIslandsClass = new Class("bigIslands");
        Class shallowsClass = new Class("shallows");

        // Avoidance Constraints
        Constraint avoidAll = new TypeDistanceConstraint("avoid all", "all", 2.0f);
        // The forest-class constraints here are placed into the class only after forests are
        // built, so they only affect objects placed after the forest loop.
        Constraint avoidForest = new ClassDistanceConstraint("avoid forest", forestClass, 5.0f);
        Constraint farFromPlayer = new ClassDistanceConstraint("keep away from the player", playerClass, 10.0f);
        // This 60 m player constraint is used only by the berry bushes, which keeps them well away
        // from the starts.
        Constraint farFromPlayerLong = new ClassDistanceConstraint("keep away from the player long", playerClass, 60.0f);
        ClassDistanceConstraint farFromPlayerMedium = new ClassDistanceConstraint("keep away from the player medium", playerClass, 25.0f);
        Constraint landConstraint = new TerrainDistanceConstraint("land constraint", "Land", true, 3.0f);
        // Used by hills, forests, mines, hunting areas, predators, dangerous creatures, berries
        // and straggler trees, so changing the 10 m value moves almost every land object.
        Constraint avoidWaterShort = new TerrainDistanceConstraint("avoid water", "Land", false, 10.0f);

        // Resource avoidance
        Constraint forestConstraint = new TypeDistanceConstraint("forest", "resource", 4.0f);

        Constraint avoidThyselfVeryFar = new ClassDistanceConstraint("forest vs forest", forestClass, 20.0f);
        // The 30 m buffer on top of the 20 m distance spreads forest areas widely apart.
        avoidThyselfVeryFar.SetBufferDistance(30.0f);

        ClassDistanceConstraint cliffVsCliff = new ClassDistanceConstraint("cliff vs cliff", cliffClass, 30.0f);
        Constraint avoidCliffShort = new ClassDistanceConstraint("avoid cliffs", cliffClass, 5.0f);

        // Shallows only exist once the connection below has been built, so this constraint has an
        // effect only on placements made after that point.
        Constraint avoidShallows = new ClassDistanceConstraint("avoid shallows", shallowsClass, 10.0f);
        // Mine Avoidance
        Constraint avoidGold = new TypeDistanceConstraint("gold vs gold", "MineGold", 75.0f);
        Constraint avoidStone = new TypeDistanceConstraint("stone vs stone", "MineStone", 75.0f);

        // Deer avoidance
        Constraint avoidDeer = new TypeDistanceConstraint("deer vs deer", huntableType, 40.0f);
        // Despite the name, this is a 5 m distance constraint from type "gold" with a 10 m buffer,
        // applied to hunting areas; the two below work the same way for "stone" and "tree".
        Constraint closeToGold = new TypeDistanceConstraint("deer vs gold", "gold", 5.0f);
        closeToGold.SetBufferDistance(10.0f);
        Constraint closeToStone = new TypeDistanceConstraint("deer vs stone", "stone", 5.0f);
        closeToStone.SetBufferDistance(10.0f);
        Constraint closeToForest = new TypeDistanceConstraint("deer vs tree", "tree", 6.0f);
        closeToForest.SetBufferDistance(10.0f);


        // predator avoidance
        Constraint avoidPredators = new TypeDistanceConstraint("predator vs predator", predatorType, 80.0f);

        // Berry avoidance
        Constraint berryConstraint = new TypeDistanceConstraint("berry vs berry", "BerryBush", 40.0f);
        Constraint forestVsBerryConstraint = new ClassDistanceConstraint("berry vs forest", forestClass, 10.0f);

        // fish avoidance
        Constraint fishVsFish = new TypeDistanceConstraint("fish vs fish", "Resource_Fish", 15.0f);
        // Only the shore fish use this maximum-distance constraint; the open-water fish use
        // landConstraint alone.
        Constraint fishLand = new TerrainMaxDistanceConstraint("fish Near Shore", "Land", true, 6.0f);

        // Every island adds this constraint and joins bigIslandsClass, so each island is kept at
        // least 12 units, plus a 33 unit buffer, from the others.
        Constraint islandConstraint = new ClassDistanceConstraint("bigIslandConstraint", bigIslandsClass, 12);
        islandConstraint.SetBufferDistance(33.0f);

        // Quest Area Constraints
        Constraint questTargetConstraint = new ClassDistanceConstraint("quest target constraint", questClass, 5.0f);
        Constraint questNuggetConstraint = new ClassDistanceConstraint("quest target constraint nugget", questClass, 10.0f);
        // The 30 m quest distance is used only by predators; most other objects use the 5 m
        // questTargetConstraint.
        Constraint questConstraintForAll = new ClassDistanceConstraint("quest target constraint far", questClass, 30.0f);

        // dangerous avoidance
        Constraint dangerousVsDangerous = new TypeDistanceConstraint("dangerous vs dangerous", dangerousType, 60.0f);
        Constraint dangerousVsForest = new ClassDistanceConstraint("dangerous vs forest", forestClass, 10.0f);

        // Text
        SetStatusText("", 0.30f);
        // Scenario 3: Side Tribute

        Area southIslandArea3 = new Area("south island");
        // This island is set to 0.33 of the map on each axis, while the other three use 0.32.
        southIslandArea3.SetSize(0.33f, 0.33f);
        southIslandArea3.SetBaseHeight(4.0f);
        southIslandArea3.SetMix(baseMix);
        // The four islands sit at the corners (0.1, 0.1), (0.9, 0.9), (0.9, 0.1) and (0.1, 0.9),
        // so the open water between them forms a cross through the middle.
        southIslandArea3.SetLocation(0.1f, 0.1f);
        southIslandArea3.AddToClass(bigIslandsClass);
        southIslandArea3.AddConstraint(islandConstraint);
        southIslandArea3.SetCoherence(0.2f);
        southIslandArea3.SetSmoothDistance(5);
        // All four islands turn this off, since their corner locations reach toward the map edges.
        southIslandArea3.SetObeyWorldCircleConstraint(false);
        southIslandArea3.SetElevationNoiseParams(0.01f, 7, 0.5f, 8.0f, 0.0f);
        southIslandArea3.SetConstraintBufferParameters(2.0f, 0.75f, 1.0f);
        // Failure warnings are turned off for every island, so an island that cannot be fully
        // placed does not warn.
        southIslandArea3.SetWarnFailure(false);

        Area northIslandArea3 = new Area("north island");
        northIslandArea3.SetSize(0.32f, 0.32f);
        northIslandArea3.SetBaseHeight(4.0f);
        northIslandArea3.SetMix(baseMix);
        northIslandArea3.SetLocation(0.9f, 0.9f);
        northIslandArea3.AddToClass(bigIslandsClass);
        northIslandArea3.AddConstraint(islandConstraint);
        northIslandArea3.SetCoherence(0.2f);
        northIslandArea3.SetSmoothDistance(5);
        northIslandArea3.SetObeyWorldCircleConstraint(false);
        northIslandArea3.SetElevationNoiseParams(0.01f, 7, 0.5f, 8.0f, 0.0f);
        northIslandArea3.SetConstraintBufferParameters(2.0f, 0.75f, 1.0f);
        northIslandArea3.SetWarnFailure(false);

        Area eastIslandArea3 = new Area("east island");
        eastIslandArea3.SetSize(0.32f, 0.32f);
        eastIslandArea3.SetBaseHeight(4.0f);
        eastIslandArea3.SetMix(baseMix);
        eastIslandArea3.SetLocation(0.9f, 0.1f);
        eastIslandArea3.AddToClass(bigIslandsClass);
        eastIslandArea3.AddConstraint(islandConstraint);
        eastIslandArea3.SetCoherence(0.2f);
        eastIslandArea3.SetSmoothDistance(5);
        eastIslandArea3.SetObeyWorldCircleConstraint(false);
        eastIslandArea3.SetElevationNoiseParams(0.01f, 7, 0.5f, 8.0f, 0.0f);
        eastIslandArea3.SetConstraintBufferParameters(2.0f, 0.75f, 1.0f);
        eastIslandArea3.SetWarnFailure(false);


        Area westIslandArea3 = new Area("west island");
        westIslandArea3.SetSize(0.32f, 0.32f);
        westIslandArea3.SetBaseHeight(4.0f);
        westIslandArea3.SetMix(baseMix);
        westIslandArea3.SetLocation(0.1f, 0.9f);
        westIslandArea3.AddToClass(bigIslandsClass);
        westIslandArea3.AddConstraint(islandConstraint);
        westIslandArea3.SetCoherence(0.2f);
        westIslandArea3.SetSmoothDistance(5);
        westIslandArea3.SetObeyWorldCircleConstraint(false);
        westIslandArea3.SetElevationNoiseParams(0.01f, 7, 0.5f, 8.0f, 0.0f);
        westIslandArea3.SetConstraintBufferParameters(2.0f, 0.75f, 1.0f);
        westIslandArea3.SetWarnFailure(false);

        // The islands above are only configured until this call builds them, and it runs before
        // the connection below, which links those same four areas.
        BuildAllAreas();

        // Build shallows
        Constraint shallowsOnWater = new TerrainMaxDistanceConstraint("shallowsOnWater", "water", true, 2.0f);
        Connection shallowsConn = new Connection("shallows");
        shallowsConn.AddArea(westIslandArea3);
        shallowsConn.AddArea(northIslandArea3);
        shallowsConn.AddArea(eastIslandArea3);
        shallowsConn.AddArea(southIslandArea3);
        // Links every pair of the four added areas rather than only neighbours.
        shallowsConn.SetType(ConnectionType.CONNECT_ALL_AREAS, false, 1.0f);
        shallowsConn.AddToClass(shallowsClass);
        shallowsConn.SetWidth(5, 0);
        // A base height of 1.5 is below the islands' 4.0, so the links form a lower strip between
        // the raised islands.
        shallowsConn.SetBaseHeight(1.5f);
        shallowsConn.SetCoherence(0.7f);
        shallowsConn.SetSmoothDistance(5);
        shallowsConn.AddConstraint(shallowsOnWater);
        shallowsConn.SetHeightBlend(2);
        shallowsConn.SetPositionVariance(20.0f);
        shallowsConn.Build();


        /////////////////////////////////////////////////////////////////////////////
        // PLACE Side Tribute

        //clear team placement first
        SetPlacementTeam(0);

        // Placement team is cleared to 0 on the line above, so players are laid out on this line
        // regardless of team.
        PlacePlayersLine(0.27f, 0.12f, 0.12f, 0.27f, 0.0f, 0.0f);

        // Player areas are added to playerClass, which the player-distance constraints and
        // GenerateNuggets rely on.
        CreatePlayerAreas(playerClass, 50, false);


        SetStatusText("", 0.40f);

        // -----------------
        // create quest areas
        Area questAreaA = new Area("Quest_Area_A");
        questAreaA.SetQuest(true);
        // Each quest area is 400 tiles, converted by AreaTilesToFraction to the fractional size
        // SetSize takes.
        questAreaA.SetSize(AreaTilesToFraction(400), AreaTilesToFraction(400));
        questAreaA.SetLocation(0.75f, 0.75f);
        questAreaA.SetCoherence(1.0f);
        questAreaA.Build();

        Area questAreaB = new Area("Quest_Area_B");
        questAreaB.SetQuest(true);
        questAreaB.SetSize(AreaTilesToFraction(400), AreaTilesToFraction(400));
        questAreaB.SetLocation(0.25f, 0.75f);
        questAreaB.SetCoherence(1.0f);
        questAreaB.Build();

        Area questAreaC = new Area("Quest_Area_C");
        questAreaC.SetQuest(true);
        questAreaC.SetSize(AreaTilesToFraction(400), AreaTilesToFraction(400));
        questAreaC.SetLocation(0.75f, 0.25f);
        questAreaC.SetCoherence(1.0f);
        questAreaC.Build();

        // Quest areas are built before any hills, forests or resources, so questClass already
        // holds them when the quest constraints are checked.
        PlaceExternalObjects(questClass, 0.0f);

        // hills
        UtilsGT_Init();

        SetStatusText("", 0.50f);
        Class hillClass = new Class("hill");
        Constraint hillConstraint = new ClassDistanceConstraint("hill v hill", hillClass, 35.0f);
        // Fifteen hill attempts are made; with warnings off, hills that cannot meet hill-vs-hill
        // 35, water and quest distances are skipped silently.
        for (int i = 0; i < 15; i++) {
            Area hillArea = new Area("hill" + i);
            int hillTiles3 = RandInt(200, 500);
            float hillFraction3 = AreaTilesToFraction(hillTiles3);
            hillArea.SetSize(hillFraction3, hillFraction3);
            hillArea.SetCoherence(RandFloat(0.7f, 0.9f));
            hillArea.SetSmoothDistance(RandInt(5, 10));
            hillArea.SetMinBlobs(2);
            hillArea.SetMaxBlobs(4);
            hillArea.SetMinBlobDistance(5.0f);
            hillArea.SetMaxBlobDistance(20.0f);
            // The height cap grows linearly with hill size: 200 tiles gives 2, 350 gives 3 and 500
            // gives 4, so the smallest hills always get height 2.
            float maxheight = 2f + 2f * (hillTiles3 - 200) / 300;
            float height = RandFloat(2f, maxheight);
            hillArea.SetBaseHeight(height);
            hillArea.SetElevationType(ElevationType.ELEVATION_MODIFY);
            hillArea.SetElevationEdgeFalloffDist(6.0f);
            // With relative elevation the height is added to the ground already there, so a hill
            // can raise land that earlier areas have already set.
            hillArea.SetElevationRelative(true);
            hillArea.SetHeightBlend(2);
            hillArea.SetWarnFailure(false);
            hillArea.AddConstraint(hillConstraint);
            hillArea.AddConstraint(avoidWaterShort);
            hillArea.AddConstraint(questTargetConstraint);
            hillArea.AddToClass(hillClass);
            hillArea.Build();
        }

        // Place forest.
        int forestCount = 6 * cNumberNonGaiaPlayers;
        for (int i = 0; i < forestCount; i++) {
            Area forestArea = new Area("forest" + i);
            forestArea.SetWarnFailure(false);
            forestArea.SetSize(AreaTilesToFraction(150), AreaTilesToFraction(300));
            forestArea.SetForestType(forestType);
            forestArea.SetForestDensity(1.0f);
            forestArea.SetForestClumpiness(0.0f);
            forestArea.SetForestUnderbrush(1.0f);
            forestArea.SetMinBlobs(2);
            forestArea.SetMaxBlobs(4);
            forestArea.SetMinBlobDistance(5.0f);
            forestArea.SetMaxBlobDistance(20.0f);
            forestArea.SetCoherence(0.15f);
            forestArea.SetSmoothDistance(4);
            forestArea.AddToClass(forestClass);
            forestArea.AddConstraint(avoidAll);
            forestArea.AddConstraint(questTargetConstraint);
            forestArea.AddConstraint(avoidWaterShort);
            forestArea.AddConstraint(avoidThyselfVeryFar);
            forestArea.AddConstraint(forestConstraint);
            // When RandInt(0, 1) returns 0, the forest is also raised by 3 to 5 with a 4 m
            // falloff; otherwise it stays at ground height.
            if (RandInt(0, 1) == 0) {
                forestArea.SetBaseHeight(RandFloat(3.0f, 5.0f));
                forestArea.SetElevationType(ElevationType.ELEVATION_MODIFY);
                forestArea.SetElevationEdgeFalloffDist(4.0f);
                forestArea.SetElevationRelative(true);
                forestArea.SetHeightBlend(2);
            }
            bool ret = forestArea.Build();

            // The counter tracks consecutive failed builds: a success resets it to 0, and five
            // failures in a row end the loop early, leaving the remaining forests unplaced.
            if (ret == false) {
                m_FailCount++;
                if (m_FailCount >= 5) {
                    break;
                }
            }
            else {
                m_FailCount = 0;
            }
        }

        SetStatusText("", 0.70f);

        // mines
        // gold
        int goldCount = 7 * cNumberNonGaiaPlayers;
        // Place Gold Mines.
        ObjectDef goldMineOD = new ObjectDef("GoldMine");
        goldMineOD.AddItem("MineGold", 1, 0.0f);
        goldMineOD.SetMinDistance(0.0f);
        // Mines are searched for within half the map's x extent of the map centre passed to
        // PlaceAtLoc below.
        goldMineOD.SetMaxDistance(XFractionToMeters(0.5f));
        goldMineOD.AddConstraint(avoidAll);
        goldMineOD.AddConstraint(avoidGold);
        goldMineOD.AddConstraint(questTargetConstraint);
        goldMineOD.AddConstraint(avoidWaterShort);
        // Places goldCount single mines around the centre, each checked against the 75 m gold
        // spacing, so on a small map fewer may fit.
        goldMineOD.PlaceAtLoc(0, 0.5f, 0.5f, goldCount);


        // stone
        int stoneCount = 5 * cNumberNonGaiaPlayers;

        // Place Stone Mines.
        ObjectDef stoneMineOD = new ObjectDef("StoneMine");
        stoneMineOD.AddItem("MineStone", 1, 0.0f);
        stoneMineOD.SetMinDistance(0.0f);
        stoneMineOD.SetMaxDistance(XFractionToMeters(0.5f));
        stoneMineOD.AddConstraint(avoidAll);
        stoneMineOD.AddConstraint(avoidStone);
        stoneMineOD.AddConstraint(questTargetConstraint);
        stoneMineOD.AddConstraint(avoidWaterShort);
        stoneMineOD.PlaceAtLoc(0, 0.5f, 0.5f, stoneCount);

        SetStatusText("", 0.80f);

        // Hunting areas are counted with cNumberPlayers, unlike forests and mines, which use
        // cNumberNonGaiaPlayers.
        int huntableTypeCount = RandInt(6, 8);
        // This places 6 * cNumberPlayers hunting areas; one player gives 6. Each area has the same
        // herd size, picked once at random between 6 and 8.
        for (int i = 0; i < 6 * cNumberPlayers; i++) {
            GenericHuntingArea targetArea = new GenericHuntingArea(region, huntableType, huntableTypeCount);

            targetArea.MainArea.AddConstraint(questTargetConstraint);
            targetArea.MainArea.AddConstraint(avoidWaterShort);
            targetArea.MainArea.AddConstraint(avoidShallows);
            targetArea.MainArea.AddConstraint(avoidDeer);// hunt vs hunt
            targetArea.MainArea.AddConstraint(closeToGold);
            targetArea.MainArea.AddConstraint(closeToStone);
            targetArea.MainArea.AddConstraint(closeToForest);
            // Constraints go on MainArea before Place is called, so they apply when the hunting
            // area is placed.
            targetArea.Place();
        }

        SetStatusText("", 0.83f);
        // Randomly place between 1 and the SuggestedNum of predators
        int predatorCount = -1;
        // Place predators
        ObjectDef predatorOD = new ObjectDef("predator");
        // The group size is drawn once, so every predator group placed below has the same count,
        // from 1 to suggestedPredatorNum.
        predatorCount = RandInt(1, suggestedPredatorNum);
        predatorOD.AddItem(predatorType, predatorCount, 2.0f);
        predatorOD.SetMinDistance(0.0f);
        predatorOD.SetMaxDistance(XFractionToMeters(0.5f));
        predatorOD.AddConstraint(avoidAll);
        predatorOD.AddConstraint(avoidWaterShort);
        predatorOD.AddConstraint(avoidShallows);
        predatorOD.AddConstraint(avoidPredators);
        predatorOD.AddConstraint(questConstraintForAll);
        // Places 3 × multiplier predator groups: Small 3, Standard 6, Large 12, each kept 80 m
        // from other predators.
        predatorOD.PlaceAtLoc(0, 0.5f, 0.5f, 3 * m_MapSizeMultiplier);



        SetStatusText("", 0.86f);

        // Place dangerous creatures
        ObjectDef dangerousOD = new ObjectDef("dangerous");
        // Each placement uses suggestedDangerousTypeNum creatures spread within 4 m.
        dangerousOD.AddItem(dangerousType, suggestedDangerousTypeNum, 4.0f);
        dangerousOD.SetMinDistance(0.0f);
        dangerousOD.SetMaxDistance(XFractionToMeters(0.5f));
        dangerousOD.AddConstraint(avoidAll);
        dangerousOD.AddConstraint(avoidWaterShort);
        dangerousOD.AddConstraint(avoidShallows);
        dangerousOD.AddConstraint(dangerousVsDangerous);
        dangerousOD.AddConstraint(dangerousVsForest);
        dangerousOD.AddConstraint(questTargetConstraint);
        // This places 3 * multiplier single groups: Small 3, Standard 6, Large 12.
        for (int i = 0; i < (3 * m_MapSizeMultiplier); i++) {
            dangerousOD.PlaceAtLoc(0, 0.5f, 0.5f, 1);
        }


        SetStatusText("", 0.89f);

        int berryBushCount = -1;
        // Place berry bushes
        ObjectDef berryBushOD = new ObjectDef("BerryBush");
        // Standard gives 3 × 2 = 6 groups, each of four bushes spread within 3 m.
        berryBushCount = 3 * m_MapSizeMultiplier;
        berryBushOD.AddItem("BerryBush", 4, 3.0f);
        berryBushOD.SetMinDistance(0.0f);
        berryBushOD.SetMaxDistance(XFractionToMeters(0.5f));
        berryBushOD.AddConstraint(avoidAll);
        berryBushOD.AddConstraint(avoidWaterShort);
        berryBushOD.AddConstraint(berryConstraint);
        berryBushOD.AddConstraint(forestVsBerryConstraint);
        berryBushOD.AddConstraint(farFromPlayerLong);
        berryBushOD.AddConstraint(questTargetConstraint);
        berryBushOD.PlaceAtLoc(0, 0.5f, 0.5f, berryBushCount);


        SetStatusText("", 0.92f);

        ObjectDef shoreFishOD = new ObjectDef("shoreFish");
        shoreFishOD.AddItem("Resource_Fish", 1, 0.0f);
        shoreFishOD.SetMinDistance(0.0f);
        shoreFishOD.SetMaxDistance(XFractionToMeters(0.5f));
        shoreFishOD.AddConstraint(fishVsFish);
        shoreFishOD.AddConstraint(fishLand);
        shoreFishOD.AddConstraint(landConstraint);
        shoreFishOD.AddConstraint(avoidShallows);
        // Shore fish count is 4 × multiplier: 4 on Small, 8 on Standard, 16 on Large.
        shoreFishOD.PlaceAtLoc(0, 0.5f, 0.5f, 4 * m_MapSizeMultiplier);

        ObjectDef fishOD = new ObjectDef("fish");
        fishOD.AddItem("Resource_Fish", 1, 0.0f);
        fishOD.SetMinDistance(0.0f);
        fishOD.SetMaxDistance(XFractionToMeters(0.5f));
        fishOD.AddConstraint(fishVsFish);
        fishOD.AddConstraint(landConstraint);
        fishOD.AddConstraint(avoidShallows);
        // Open-water fish are a fixed 8 for every map size, kept 15 m apart by fishVsFish.
        fishOD.PlaceAtLoc(0, 0.5f, 0.5f, 8);


        SetStatusText("", 0.95f);

        // Place Starting Objects - Straggler Trees
        ObjectDef stragglerTreesOD = new ObjectDef("straggler tree");
        stragglerTreesOD.AddItem(stragglerTreeType, 1, 0.0f);
        // Each straggler group is one tree plus two grass blades within 2 m of it.
        stragglerTreesOD.AddItem(grassBladesType, 2, 2.0f);
        stragglerTreesOD.SetMinDistance(0.0f);
        stragglerTreesOD.SetMaxDistance(XFractionToMeters(0.5f));
        stragglerTreesOD.AddConstraint(avoidAll);
        stragglerTreesOD.AddConstraint(farFromPlayer);
        stragglerTreesOD.AddConstraint(questTargetConstraint);
        stragglerTreesOD.AddConstraint(avoidWaterShort);
        stragglerTreesOD.AddConstraint(avoidShallows);
        // Fifty straggler groups are attempted, kept 10 m from player areas.
        stragglerTreesOD.PlaceAtLoc(0, 0.5f, 0.5f, 50);

        SetStatusText("", 0.98f);
        // Time Nuggets
        List<Constraint> constraints = new List<Constraint>();
        constraints.Add(avoidAll);
        constraints.Add(avoidCliffShort);
        constraints.Add(avoidShallows);
        constraints.Add(questNuggetConstraint);
        // The map size string and playerClass are passed on, and every nugget must meet all four
        // constraints in the list.
        GenerateNuggets(m_MapSize, playerClass, constraints, false);

        SetStatusText("", 1.0f);
    }


    // Useful Pieces of data, for tracking the status of the system.
    private string m_DefaultTerrain = "Egyptian Sand";

    /// <summary>
    /// Overwritten in Main by the "mapSize" variable; its value also picks the presets and is
    /// passed to GenerateNuggets.
    /// </summary>
    private string m_MapSize = "Standard";
    /// <summary>
    /// Passed to SetMapType in Main.
    /// </summary>
    private string m_MapType = "water";

    /// <summary>
    /// Standard tile count, replaced by the Small or Large preset in Main; it sets the map side
    /// through the square-root formula.
    /// </summary>
    private int m_PlayerTiles = 20000;
    private int m_PlayerTilesS = 14000;
    private int m_PlayerTilesL = 28000;

    /// <summary>
    /// Scales predator, dangerous-creature, berry and shore-fish counts: 1 on Small, 2 on Standard,
    /// 4 on Large.
    /// </summary>
    private int m_MapSizeMultiplier = 2;
    private int m_MapSizeMultiplierS = 1;
    private int m_MapSizeMultiplierL = 4;

    private Class playerGroupingClass = new Class("player Grouping");

    string m_PopupTextResourceBonus = "{61954}";

    // Current Tracking 
    private int m_CurrentCTTriggerIndex = 1001;
    /// <summary>
    /// Starts at 1001, the same value as the other tracking index fields.
    /// </summary>
    private int m_CurrentCHTriggerIndex = 1001;

    private int m_TechStatusActive = 2;
    private int m_TechStatusObtainable = 1;

    // GTs
    public Dictionary<string, TerrainData> terrainList = new Dictionary<string, TerrainData>();
    public Dictionary<TerrainPickerRegionType, AnimalCollective> animalList = new Dictionary<TerrainPickerRegionType, AnimalCollective>();
    /// <summary>
    /// Holds eight values, the same count as the rows in each of the three 8-by-3 tables below.
    /// </summary>
    int[] m_TechData_Start = { 74, 113, 780, 833, 1916, 1420, 1576, 2364 };         // town center, champion, blind gi, BH skeleton, marauder
    /// <summary>
    /// Eight rows of three values each; the trailing comments are notes kept alongside each row.
    /// </summary>
    int[, ] m_TechData_Age = { //                                                 cost decrease at Age 
        {  0,  1,  2 },//100-90-80-50       city center - wait
        {110, 111, 112 },//champ 2505-2255-2000                       Champion - palace
        {773, 774, 775 },//pikeman - use body wood                       gi! 120-110-100
        {830, 831, 832 },//bh skeleton - no research cost               skeleton - 100-90-80
        {1917, 1918, 1919},//varrs,marauder scout 7001 -6300-5600                     marauder - heal
        {1483, 1418, 1419 },//kite cav + switch // transpot ship 1500-> 1200-900-600   amazon slinger - 2d
        {1573, 1574, 1575 },// ballist                                     coax-piercer - 135-120-105 res discount
        {2365, 2366, 2367 } //bolt    
    }; 
    /// <summary>
    /// Same 8-by-3 shape as m_TechData_Age, with its second row identical to that table's.
    /// </summary>
    int[, ] m_TechData_ChampionAge = { //                                        cost decrease at Age 
        {  0,  1498,  1179 },//100-90-80-50       city center - Palace -40%
        {110, 111, 112 },//champ 2505-2255-2000                       Champion
        {1777, 1499, 1181 },//Legionery 100-90-80 no template switch    Sacred Champion 85-75-65
        {1757, 1500, 1180 },//Chariot archer 45/-5s                   Chariot archer -5s
        {1917, 1992, 1993 },//varrs,marauder scout 7001 -6300-5600                     marauder - heal
        {1483, 1501, 1505 },//kite cav + switch // transpot ship 1500-> 1200-900-600   amazon slinger - 2d
        {1744, 1646, 1648 },//onager +switch                             Emp Onager - 2 projectiles
        {2365, 2467, 2468 } //bolt   
    };
    /// <summary>
    /// Same 8-by-3 shape; -1 fills every cell except the second row and the first cell of the sixth
    /// row.
    /// </summary>
    int[, ] m_TechData_DummyAge = { //                                        cost decrease at Age 
        {  -1,  -1,  -1 },//100-90-80-50       city center - wait
        {442, 443, 444 },//champ 2505-2255-2000                       Conscript +15% ATK
        {-1, -1, -1 },//pikeman - use body wood                       gi! 120-110-100
        {-1, -1, -1 },//bh skeleton - no research cost               skeleton - 100-90-80
        {-1, -1, -1},//varrs,marauder scout 7001 -6300-5600                     marauder - heal
        {1484, -1, -1 },//kite cav + switch // transpot ship 1500-> 1200-900-600   amazon slinger - 2d
        {-1, -1, -1 },// ballist                                     coax-piercer - 135-120-105 res discount
        {-1, -1, -1 } //bolt    
    };
    
    /// <summary>
    /// Starts at 1001, like the other tracking index fields.
    /// </summary>
    int _gtCurrentTrackingIndex = 1001;
    private readonly string _gtPlayerTier = "GT_PlayerTier";
    /// <summary>
    /// With these values the span from level 20 to level 40 covers four steps of five levels.
    /// </summary>
    private readonly int _gtStartingPlayerLevel = 20;
    private readonly int _gtMaxPlayerLevel = 40;
    private readonly int _gtLevelsPerTier = 5;

    // nuggets
    private readonly float[] _gtNuggetHp = { 150f, 180f, 225f, 450f, 700f };
    /// <summary>
    /// Five values; this array and the ranged one below differ only in their first two entries.
    /// </summary>
    private readonly float[] _gtNuggetMeleeDps = { .18f, .18f, .27f, 0.55f, 0.7f };
    private readonly float[] _gtNuggetRangedDps = { .15f, .15f, .27f, 0.55f, 0.7f };
}
