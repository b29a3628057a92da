/*
 * Bundles a join response with the game's info object.
 */
namespace Common
{
    public class PlayerJoinResponseAndGameInfo
    {
        public PlayerJoinResponse PlayerJoinResponse { get; set; }
        public GameInfo GameInfo { get; set; }
    }
}
