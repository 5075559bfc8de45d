using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

// Each test runs RMScript.Main as the example does and reads what the map builder stand-in recorded.
public class RMScriptTests {
    /// <summary>
    /// A new RMScript becomes the builder that its thread's Area objects register with, so Setup
    /// and Main run right after it is created. RefuseArea must be set before Main because
    /// Area.Build reads it. When it is null, every area builds.
    /// </summary>
    private static RMScript Run(string mapSize, int players, Predicate<string> refuseArea = null) {
        RMScript script = new RMScript();
        script.Setup(players, new Dictionary<string, string> { { "mapSize", mapSize } });
        script.RefuseArea = refuseArea;
        script.Main();
        return script;
    }

    /// <summary>
    /// Matches by prefix, so a prefix must not be shared by unrelated lines: "area forest" counts
    /// forest0, forest1 and so on, but not "area hunting area".
    /// </summary>
    private static int Count(List<string> recorded, string start) {
        return recorded.Count(line => line.StartsWith(start));
    }

    /// <summary>
    /// Each row gives the size name, the players, the expected map side and a per-size multiplier.
    /// "large" checks that the size match ignores case. "Huge" is neither Small nor Large and
    /// expects multiplier 2.
    /// </summary>
    [Theory]
    [InlineData("Small", 1, 236, 1)]
    [InlineData("large", 3, 334, 4)]
    [InlineData("Huge", 2, 282, 2)]
    public void MapSizeSetsSideAndCounts(string mapSize, int players, int side, int multiplier) {
        List<string> map = Run(mapSize, players).Recorded;

        Assert.Contains($"map size {side} x {side}", map);
        // Invariant formatting writes 0.01f as "0.01" and 1.0f as "1", so Main must set status
        // first and set it to 1 last.
        Assert.Equal("status 0.01 \"\"", map.First());
        Assert.Equal("status 1 \"\"", map.Last());
        Assert.Contains("connection shallows built: west island, north island, east island, south island", map);
        Assert.Equal(players, Count(map, "player area "));
        Assert.Equal(3, Count(map, "area Quest_Area_"));
        Assert.Equal(15, Count(map, "area hill"));
        Assert.Equal(6 * players, Count(map, "area forest"));
        Assert.Equal(1, Count(map, $"objects GoldMine placed {7 * players} times"));
        Assert.Equal(1, Count(map, $"objects StoneMine placed {5 * players} times"));
        Assert.Equal(6 * players, Count(map, "area hunting area built: "));
        Assert.Equal(1, Count(map, $"objects predator placed {3 * multiplier} times"));
        // Dangerous animals are placed as separate defs, each once. Small with 1 player expects 3
        // such lines.
        Assert.Equal(3 * multiplier, Count(map, "objects dangerous placed 1 times"));
        Assert.Equal(1, Count(map, $"objects BerryBush placed {3 * multiplier} times"));
        Assert.Equal(1, Count(map, $"objects shoreFish placed {4 * multiplier} times"));
        Assert.Equal(1, Count(map, "objects fish placed 8 times"));
        Assert.Equal(1, Count(map, "objects straggler tree placed 50 times"));
    }

    [Fact]
    public void TypesComeFromTheTerrainAndItsRegion() {
        // Expected text is built from the script's own terrainList and animalList, so changing the
        // Egyptian Sand data does not break this test.
        RMScript script = Run("Standard", 1);
        List<string> map = script.Recorded;
        TerrainData terrain = script.terrainList["Egyptian Sand"];
        AnimalCollective animals = script.animalList[terrain.region];

        Assert.Contains("water " + terrain.waterType, map);
        Assert.Contains("area west island built: mix " + terrain.mixType, map);
        Assert.Contains("area forest0 built: forest " + terrain.forestType, map);
        Assert.Contains(map, line => line.StartsWith("area hunting area built: ") && line.EndsWith($" x {animals.huntableType} ({terrain.region})"));
        Assert.Contains(map, line => line.StartsWith("objects predator ") && line.EndsWith(" x " + animals.predatorType));
        Assert.Contains(map, line => line.StartsWith("objects dangerous ") && line.EndsWith($": {animals.suggestedDangerousTypeNum} x {animals.dangerousType}"));
        Assert.Contains(map, line => line.StartsWith("objects straggler tree ") && line.EndsWith($": 1 x {terrain.stragglerTreeType}, 2 x {terrain.grassBladesType}"));
    }

    [Fact]
    public void TechsAreSetForEachPlayerWithoutTheEmptyOnes() {
        List<string> map = Run("Standard", 2).Recorded;

        // 8 start techs, 24 age techs and 4 dummy-age techs a player.
        Assert.Equal(2 * 36, Count(map, "tech "));
        // Only the 8 start techs are recorded with status 2, so active appears as 2 and obtainable
        // as 1.
        Assert.Equal(2 * 8, map.Count(line => line.StartsWith("tech ") && line.EndsWith(" set to 2")));
        // No -1 cell reaches SetTechStatus.
        Assert.Equal(0, Count(map, "tech -1 "));
        Assert.Contains("tech 74 of player 2 set to 2", map);
        Assert.Contains("tech 0 of player 1 set to 1", map);
        Assert.Contains("tech 1484 of player 2 set to 1", map);
    }

    [Theory]
    [InlineData("small", 3)]
    [InlineData("Large", 5)]
    public void NuggetsFollowTheMapSize(string mapSize, int rows) {
        // Strengths are in row order. Invariant formatting makes 0.18f read "0.18".
        string[] strengths = {
            "hp 150 melee 0.18 ranged 0.15", "hp 180 melee 0.18 ranged 0.15", "hp 225 melee 0.27 ranged 0.27",
            "hp 450 melee 0.55 ranged 0.55", "hp 700 melee 0.7 ranged 0.7"
        };
        List<string> map = Run(mapSize, 2).Recorded;

        // The comparison is ordered and exact, so a missing, extra or reordered nugget line fails.
        // The lines show player 0 and a count of 1 even with 2 players, since perPlayer is false
        // here.
        Assert.Equal(
            strengths.Take(rows).Select((strength, i) => $"objects nugget{i} placed 1 times for player 0 at 0.5, 0.5: 1 x Nugget, strength {strength}"),
            map.Where(line => line.StartsWith("objects nugget")));
    }

    [Fact]
    public void ForestsStopAfterFiveRefusalsInARow() {
        // Every forest but forest4 is refused, so forest0 to forest3 fail first and forest4 then
        // builds.
        List<string> map = Run("Standard", 3, name => name.StartsWith("forest") && name != "forest4").Recorded;

        // forest4 resets the count, so forest5 to forest9 are the five in a row; 18 were planned.
        Assert.Equal(10, Count(map, "area forest"));
        Assert.Contains("area forest4 built: forest PalmForest", map);
        Assert.Equal("area forest9 refused: forest PalmForest", map.Last(line => line.StartsWith("area forest")));
        // With 3 players gold is still placed 7 x 3 = 21 times, so stopping the forests does not
        // end Main.
        Assert.Equal(1, Count(map, "objects GoldMine placed 21 times"));
    }
}
