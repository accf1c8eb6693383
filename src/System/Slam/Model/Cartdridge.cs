namespace Assets.Scripts.System.Slam.Model
{
    /// <summary>
    /// A stack of Count reward cartridges of one kind. Two cartridges are equal when they give the
    /// same reward (type and RewardType) at the same rarity, whatever their counts.
    /// </summary>
    public class Cartdridge
    {
        public CartridgeType Type { get; set; }
        public string RewardType { get; set; }
        public CartridgeRarity Rarity { get; set; }
        public int Count { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as Cartdridge;
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return Type == other.Type && Rarity == other.Rarity && string.Equals(RewardType, other.RewardType);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hash = (int)Type;
                hash = hash * 397 ^ (int)Rarity;
                hash = hash * 397 ^ (RewardType != null ? RewardType.GetHashCode() : 0);
                return hash;
            }
        }
    }
}
