// Stand-in: XNA's Microsoft.Xna.Framework.GamerServices (the phone's Xbox LIVE services) is not in MonoGame.
// The game's files import the namespace and use nothing from it, so it is declared empty.
namespace Microsoft.Xna.Framework.GamerServices { }
