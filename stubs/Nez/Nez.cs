// Nez stand-in: Nez is served by no registry. Only the members NezBomber calls, on MonoGame; it draws nothing.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Nez.Textures;
using Nez.Tiled;

namespace Nez
{
    public class Core : Game
    {
        public static Scene scene;
        internal static Core _instance;

        public Core(int width, int height, bool isFullScreen, bool enableEntitySystems, string windowTitle, string contentDirectory)
        {
            _instance = this;
            new GraphicsDeviceManager(this) { PreferredBackBufferWidth = width, PreferredBackBufferHeight = height, IsFullScreen = isFullScreen };
            Window.Title = windowTitle;
            Content.RootDirectory = contentDirectory;
        }
    }

    public class Scene
    {
        public enum SceneResolutionPolicy { ShowAllPixelPerfect }

        public List<Entity> entities = new List<Entity>();
        public NezContentManager content = new NezContentManager();

        public Scene()
        {
            initialize();
        }

        public static void setDefaultDesignResolution(int width, int height, SceneResolutionPolicy policy, int horizontalBleed, int verticalBleed) { }

        public virtual void initialize() { }

        public void addRenderer(DefaultRenderer renderer) { }

        public Entity createEntity(string name)
        {
            var entity = new Entity { name = name };
            entities.Add(entity);
            return entity;
        }
    }

    public class NezContentManager
    {
        public T Load<T>(string name)
        {
            var isMap = typeof(T) == typeof(TiledMap);
            using (var stream = TitleContainer.OpenStream(Core._instance.Content.RootDirectory + "/" + name + (isMap ? ".tmx" : ".png")))
                return (T)(isMap ? new TiledMap(XDocument.Load(stream)) : (object)Texture2D.FromStream(Core._instance.GraphicsDevice, stream));
        }
    }

    public class DefaultRenderer { }

    public class Transform
    {
        public Vector2 position;
    }

    public class Component { }

    public class Mover : Component { }

    public class Entity
    {
        public string name;
        public Transform transform = new Transform();
        public List<Component> components = new List<Component>();

        public T addComponent<T>(T component) where T : Component
        {
            components.Add(component);
            return component;
        }
    }

    public class VirtualInput
    {
        public enum OverlapBehavior { TakeNewer }
    }

    public class VirtualAxis
    {
        public class KeyboardKeys(VirtualInput.OverlapBehavior overlapBehavior, Keys negative, Keys positive) { }
    }

    public class VirtualIntegerAxis
    {
        public List<VirtualAxis.KeyboardKeys> nodes = new List<VirtualAxis.KeyboardKeys>();
    }
}

namespace Nez.Textures
{
    public class Subtexture(Texture2D texture, Rectangle sourceRect)
    {
        public static List<Subtexture> subtexturesFromAtlas(Texture2D texture, int cellWidth, int cellHeight)
        {
            var subtextures = new List<Subtexture>();
            for (var y = 0; y + cellHeight <= texture.Height; y += cellHeight)
                for (var x = 0; x + cellWidth <= texture.Width; x += cellWidth)
                    subtextures.Add(new Subtexture(texture, new Rectangle(x, y, cellWidth, cellHeight)));
            return subtextures;
        }
    }
}

namespace Nez.Sprites
{
    public class Sprite : Component
    {
        public Sprite() { }

        public Sprite(Texture2D texture) { }
    }

    public class Sprite<TEnum>(Subtexture subtexture) : Sprite
    {
        Dictionary<TEnum, SpriteAnimation> _animations = new Dictionary<TEnum, SpriteAnimation>();
        SpriteAnimation _currentAnimation;
        TEnum _currentAnimationKey;

        public void addAnimation(TEnum key, SpriteAnimation animation) => _animations[key] = animation;

        public void play(TEnum key, int startFrame)
        {
            _currentAnimation = _animations[key];
            _currentAnimationKey = key;
        }

        public bool isAnimationPlaying(TEnum key) => _currentAnimation != null && _currentAnimationKey.Equals(key);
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
        public int[] collisionLayer = tiledMap.layers[collisionLayerName];
    }
}
