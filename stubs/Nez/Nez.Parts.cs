// Nez stand-in, continued: see Nez.cs.
using System.Xml.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Nez.Textures;

namespace Nez.Textures
{
    public class Subtexture(Texture2D texture, Rectangle sourceRect)
    {
        public static List<Subtexture> subtexturesFromAtlas(Texture2D texture, int cellWidth, int cellHeight) =>
            Enumerable.Range(0, texture.Height / cellHeight).SelectMany(row => Enumerable.Range(0, texture.Width / cellWidth)
                .Select(column => new Subtexture(texture, new Rectangle(column * cellWidth, row * cellHeight, cellWidth, cellHeight)))).ToList();
    }
}

namespace Nez.Sprites
{
    public class Sprite : Component
    {
        public bool flipX;

        public Sprite() { }

        public Sprite(Texture2D texture) { }
    }

    public class Sprite<TEnum>(Subtexture subtexture) : Sprite
    {
        Dictionary<TEnum, SpriteAnimation> _animations = new();
        SpriteAnimation _currentAnimation;

        public void addAnimation(TEnum key, SpriteAnimation animation) => _animations[key] = animation;

        /// <summary>
        /// Ignores startFrame and only records the current animation, while Nez's Sprite also
        /// starts playback from that frame.
        /// </summary>
        public void play(TEnum key, int startFrame) => _currentAnimation = _animations[key];

        public bool isAnimationPlaying(TEnum key) => _animations.TryGetValue(key, out var animation) && animation == _currentAnimation;
    }

    public class SpriteAnimation(List<Subtexture> frames) { }
}

namespace Nez.Tiled
{
    public class TiledMap(XDocument document)
    {
        public Dictionary<string, int[]> layers = document.Root.Elements("layer")
            .ToDictionary(layer => layer.Attribute("name").Value, layer => layer.Element("data").Value.Split(',').Select(int.Parse).ToArray());
    }

    public class TiledMapComponent(TiledMap tiledMap, string collisionLayerName, bool shouldCreateColliders) : Component
    {
        int[] _collisionLayer = tiledMap.layers[collisionLayerName];
    }
}
