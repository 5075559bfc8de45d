/*
 * Fills the terrain and animal tables of the partial RMScript, copies one terrain's types into
 * fields, sets each player's tech statuses and places the nugget rows. UtilsGT_PreInit has to run
 * before GetTerrain, which reads both tables: first the terrain by its name, then the animals by
 * that terrain's region. UtilsGT_Init changes nothing but tech statuses. GenerateNuggets works
 * from its arguments, the player count, the three nugget strength arrays and the map width seen
 * through XFractionToMeters.
 */
using System;
using System.Collections.Generic;
using RandomMapBuilder;


// A terrain of the GT lists: the types an island map is drawn with, and the region of its animals.
public class TerrainData {
    public string mixType;
    public string waterType;
    public string forestType;
    public string stragglerTreeType;
    public string grassBladesType;
    public TerrainPickerRegionType region;
}

// The animals of a region, and how many predators and dangerous animals a group suggests.
public class AnimalCollective {
    public string huntableType;
    public string predatorType;
    public string dangerousType;
    public int suggestedPredatorNum;
    public int suggestedDangerousTypeNum;
}

public partial class RMScript : RandomMap {
    // Set by GetTerrain.
    private string waterType;
    private string baseMix;
    private string forestType;
    private string stragglerTreeType;
    private string grassBladesType;
    private TerrainPickerRegionType region;
    /// <summary>
    /// These five come from the animals of the terrain's region, not from the terrain itself, so
    /// two terrains of one region share them.
    /// </summary>
    private string huntableType;
    private string predatorType;
    private string dangerousType;
    private int suggestedPredatorNum;
    private int suggestedDangerousTypeNum;

    // Consecutive forest failures.
    private int m_FailCount = 0;

    /// <summary>
    /// Registers one terrain under the key "Egyptian Sand" and one animal group under DESERT. A
    /// terrain added here must use a region that also has an animalList entry, because GetTerrain
    /// looks its animals up by region.
    /// </summary>
    private void UtilsGT_PreInit() {
        TerrainData egyptianSand = new TerrainData();
        egyptianSand.mixType = "EgyptianSand";
        egyptianSand.waterType = "EgyptianWater";
        egyptianSand.forestType = "PalmForest";
        egyptianSand.stragglerTreeType = "TreePalm";
        egyptianSand.grassBladesType = "GrassBladesDesert";
        egyptianSand.region = TerrainPickerRegionType.DESERT;
        terrainList["Egyptian Sand"] = egyptianSand;

        AnimalCollective desertAnimals = new AnimalCollective();
        desertAnimals.huntableType = "Gazelle";
        desertAnimals.predatorType = "Lion";
        desertAnimals.dangerousType = "Crocodile";
        desertAnimals.suggestedPredatorNum = 3;
        desertAnimals.suggestedDangerousTypeNum = 2;
        animalList[TerrainPickerRegionType.DESERT] = desertAnimals;
    }

    private void GetTerrain(string terrainName) {
        TerrainData terrain = terrainList[terrainName];
        waterType = terrain.waterType;
        baseMix = terrain.mixType;
        forestType = terrain.forestType;
        stragglerTreeType = terrain.stragglerTreeType;
        grassBladesType = terrain.grassBladesType;
        region = terrain.region;

        AnimalCollective animals = animalList[region];
        huntableType = animals.huntableType;
        predatorType = animals.predatorType;
        dangerousType = animals.dangerousType;
        suggestedPredatorNum = animals.suggestedPredatorNum;
        suggestedDangerousTypeNum = animals.suggestedDangerousTypeNum;
    }

    // Each start tech is active for every player; the techs of the same row of the age tables are
    // obtainable. -1 marks no tech.
    private void UtilsGT_Init() {
        // Players are counted from 1, so player 0 gets no statuses.
        for (int player = 1; player <= cNumberNonGaiaPlayers; player++) {
            // Rows are bounded by m_TechData_Start, so both age tables need at least as many rows
            // as it has entries. m_TechData_DummyAge also needs as many columns as m_TechData_Age.
            for (int row = 0; row < m_TechData_Start.Length; row++) {
                SetTechStatus(player, m_TechData_Start[row], m_TechStatusActive);
                for (int age = 0; age < m_TechData_Age.GetLength(1); age++) {
                    if (m_TechData_Age[row, age] != -1) {
                        SetTechStatus(player, m_TechData_Age[row, age], m_TechStatusObtainable);
                    }
                    // This check is separate from the one above, so one cell can make both the age
                    // tech and the dummy-age tech obtainable.
                    if (m_TechData_DummyAge[row, age] != -1) {
                        SetTechStatus(player, m_TechData_DummyAge[row, age], m_TechStatusObtainable);
                    }
                }
            }
        }
    }

    // One nugget a strength row: Small uses the first 3 rows, Large all 5, any other size 4.
    private void GenerateNuggets(string mapSize, Class playerClass, List<Constraint> constraints, bool perPlayer) {
        int rows = 4;
        // The compare ignores case, so "small" also gives 3 rows. A size such as "Huge" keeps 4.
        if (String.Compare(mapSize, "Small", true) == 0) {
            rows = 3;
        }
        else if (String.Compare(mapSize, "Large", true) == 0) {
            rows = 5;
        }

        // One constraint object is shared by every row. It keeps nuggets 25 from anything in
        // playerClass.
        Constraint avoidPlayer = new ClassDistanceConstraint("nugget vs player", playerClass, 25.0f);
        // Row i indexes all three strength arrays, so each needs at least 5 entries for a Large
        // map.
        for (int i = 0; i < rows; i++) {
            ObjectDef nuggetOD = new ObjectDef("nugget" + i);
            nuggetOD.AddItem("Nugget", 1, 0.0f);
            nuggetOD.SetNuggetStrength(_gtNuggetHp[i], _gtNuggetMeleeDps[i], _gtNuggetRangedDps[i]);
            nuggetOD.SetMinDistance(0.0f);
            // Nuggets may lie up to half the map width, in meters, from the placement point.
            nuggetOD.SetMaxDistance(XFractionToMeters(0.5f));
            // The caller's constraints go on first and the player-distance one last. Every def
            // gets the same set.
            foreach (Constraint constraint in constraints) {
                nuggetOD.AddConstraint(constraint);
            }
            nuggetOD.AddConstraint(avoidPlayer);
            // Each def is placed at the map centre for player 0. With perPlayer the count is the
            // number of non-gaia players, otherwise 1: Large with perPlayer false gives 5 defs
            // placed once each.
            nuggetOD.PlaceAtLoc(0, 0.5f, 0.5f, perPlayer ? cNumberNonGaiaPlayers : 1);
        }
    }
}
