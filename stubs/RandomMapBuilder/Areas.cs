// Stand-in of the game's map builder (namespace RandomMapBuilder): areas, connections and object
// defs are recorded when built or placed; their shape settings are taken and not computed.
using System.Collections.Generic;
using static System.FormattableString;

namespace RandomMapBuilder {
    public class Area {
        internal readonly string name;
        internal string contents;
        internal bool built;
        private readonly RandomMap map = RandomMap.current;

        public Area(string name) {
            this.name = name;
            map.areas.Add(this);
        }

        public bool Build() {
            built = true;
            bool refused = map.RefuseArea != null && map.RefuseArea(name);
            map.Record("area " + name + (refused ? " refused" : " built") + (contents == null ? "" : ": " + contents));
            return !refused;
        }

        public void SetMix(string mix) { contents = "mix " + mix; }
        public void SetForestType(string forestType) { contents = "forest " + forestType; }
        public void SetQuest(bool quest) { contents = quest ? "quest" : null; }
        public void SetSize(float minFraction, float maxFraction) { }
        public void SetBaseHeight(float height) { }
        public void SetLocation(float x, float y) { }
        public void AddToClass(Class areaClass) { }
        public void AddConstraint(Constraint constraint) { }
        public void SetCoherence(float coherence) { }
        public void SetSmoothDistance(int distance) { }
        public void SetObeyWorldCircleConstraint(bool obey) { }
        public void SetElevationNoiseParams(float frequency, int octaves, float persistence, float variation, float seed) { }
        public void SetConstraintBufferParameters(float distance, float minWeight, float maxWeight) { }
        public void SetWarnFailure(bool warn) { }
        public void SetMinBlobs(int count) { }
        public void SetMaxBlobs(int count) { }
        public void SetMinBlobDistance(float distance) { }
        public void SetMaxBlobDistance(float distance) { }
        public void SetElevationType(ElevationType type) { }
        public void SetElevationEdgeFalloffDist(float distance) { }
        public void SetElevationRelative(bool relative) { }
        public void SetHeightBlend(int blend) { }
        public void SetForestDensity(float density) { }
        public void SetForestClumpiness(float clumpiness) { }
        public void SetForestUnderbrush(float underbrush) { }
    }

    public class Connection {
        private readonly string name;
        private readonly List<string> areaNames = new List<string>();

        public Connection(string name) {
            this.name = name;
        }

        public void AddArea(Area area) { areaNames.Add(area.name); }
        public void SetType(ConnectionType type, bool mirror, float chance) { }
        public void AddToClass(Class connectionClass) { }
        public void SetWidth(int width, int variance) { }
        public void SetBaseHeight(float height) { }
        public void SetCoherence(float coherence) { }
        public void SetSmoothDistance(int distance) { }
        public void AddConstraint(Constraint constraint) { }
        public void SetHeightBlend(int blend) { }
        public void SetPositionVariance(float variance) { }

        public void Build() {
            RandomMap.current.Record("connection " + name + " built: " + string.Join(", ", areaNames));
        }
    }

    public class GenericHuntingArea {
        public readonly Area MainArea = new Area("hunting area");

        public GenericHuntingArea(TerrainPickerRegionType region, string huntableType, int count) {
            MainArea.contents = $"{count} x {huntableType} ({region})";
        }

        public void Place() {
            MainArea.Build();
        }
    }

    public class ObjectDef {
        private readonly string name;
        private readonly List<string> items = new List<string>();
        private string strength = "";

        public ObjectDef(string name) {
            this.name = name;
        }

        public void AddItem(string type, int count, float clusterDistance) { items.Add($"{count} x {type}"); }
        public void SetMinDistance(float distance) { }
        public void SetMaxDistance(float distance) { }
        public void AddConstraint(Constraint constraint) { }

        public void SetNuggetStrength(float hitPoints, float meleeDps, float rangedDps) {
            strength = Invariant($", strength hp {hitPoints} melee {meleeDps} ranged {rangedDps}");
        }

        public void PlaceAtLoc(int player, float x, float y, int count) {
            RandomMap.current.Record(Invariant($"objects {name} placed {count} times for player {player} at {x}, {y}: ") + string.Join(", ", items) + strength);
        }
    }
}
