// Stand-in of the game's map builder (namespace RandomMapBuilder): it computes none of the game's
// geometry, keeps what it is handed and records one line for each thing the script has it do.
using System;
using System.Collections.Generic;
using static System.FormattableString;

namespace RandomMapBuilder {
    public enum ElevationType { ELEVATION_NONE, ELEVATION_MODIFY }
    public enum ConnectionType { CONNECT_ALL_AREAS }
    public enum TerrainPickerRegionType { DESERT }

    public abstract class RandomMap {
        [ThreadStatic] internal static RandomMap current;

        // What the script had the map builder do, one line a step.
        public readonly List<string> Recorded = new List<string>();
        // Set by a test to have Area.Build refuse the areas it names.
        public Predicate<string> RefuseArea;

        internal readonly List<Area> areas = new List<Area>();
        private readonly Random random = new Random(1);
        private Dictionary<string, string> variables = new Dictionary<string, string>();
        private int players = 1;
        private int width;
        private int height;

        protected RandomMap() {
            current = this;
        }

        // The game's part: the settings and the number of players it hands the script.
        public void Setup(int players, Dictionary<string, string> variables) {
            this.players = players;
            this.variables = variables;
        }

        public abstract void Main();

        public int cNumberPlayers { get { return players; } }
        public int cNumberNonGaiaPlayers { get { return players; } }

        internal void Record(string line) {
            Recorded.Add(line);
        }

        public void SetStatusText(string text, float progress) {
            Record(Invariant($"status {progress} \"{text}\""));
        }

        public string VariableGet(string name, string defaultValue) {
            string value;
            return variables.TryGetValue(name, out value) ? value : defaultValue;
        }

        public void Info(string text) {
            Record("info " + text);
        }

        public void SetMapSize(int width, int height) {
            this.width = width;
            this.height = height;
            Record($"map size {width} x {height}");
        }

        public void SetMapElevationParameters(ElevationType type, float frequency, int octaves, float persistence, float variation) {
        }

        public void InitializeAsWater(string waterType, float height, float depth) {
            Record("water " + waterType);
        }

        public void SetMapType(string type) {
            Record("map type " + type);
        }

        public void BuildAllAreas() {
            foreach (Area area in areas.ToArray()) {
                if (!area.built) {
                    area.Build();
                }
            }
        }

        public void SetPlacementTeam(int team) {
        }

        public void PlacePlayersLine(float x1, float y1, float x2, float y2, float distVariation, float spacingVariation) {
            Record(Invariant($"players line {x1}, {y1} to {x2}, {y2}"));
        }

        public void CreatePlayerAreas(Class playerClass, int tiles, bool obeyConstraints) {
            for (int player = 1; player <= players; player++) {
                Record($"player area {player} built: {tiles} tiles in class {playerClass.name}");
            }
        }

        public float AreaTilesToFraction(int tiles) {
            return (float)tiles / (width * height);
        }

        public void PlaceExternalObjects(Class objectClass, float distance) {
            Record("external objects placed in class " + objectClass.name);
        }

        public int RandInt(int min, int max) {
            return random.Next(min, max + 1);
        }

        public float RandFloat(float min, float max) {
            return min + (max - min) * (float)random.NextDouble();
        }

        public float XFractionToMeters(float fraction) {
            return fraction * width;
        }

        public void SetTechStatus(int player, int tech, int status) {
            Record($"tech {tech} of player {player} set to {status}");
        }
    }

    public class Class {
        internal readonly string name;

        public Class(string name) {
            this.name = name;
        }
    }

    public class Constraint {
        public Constraint(string name) {
        }

        public void SetBufferDistance(float distance) {
        }
    }

    public class TypeDistanceConstraint : Constraint {
        public TypeDistanceConstraint(string name, string type, float distance) : base(name) {
        }
    }

    public class ClassDistanceConstraint : Constraint {
        public ClassDistanceConstraint(string name, Class avoid, float distance) : base(name) {
        }
    }

    public class TerrainDistanceConstraint : Constraint {
        public TerrainDistanceConstraint(string name, string terrain, bool passable, float distance) : base(name) {
        }
    }

    public class TerrainMaxDistanceConstraint : Constraint {
        public TerrainMaxDistanceConstraint(string name, string terrain, bool passable, float distance) : base(name) {
        }
    }
}
