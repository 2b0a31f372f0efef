// Stand-in for Nez (no registry serves it): the members NezBomber calls, on MonoGame. Draws nothing.
using System.Xml.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Nez.Tiled;

namespace Nez;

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

    protected override void Update(GameTime gameTime)
    {
        Time.deltaTime = (float)gameTime.ElapsedGameTime.TotalSeconds;
        scene.update();
    }
}

public static class Time
{
    public static float deltaTime;
}

public class Scene
{
    public enum SceneResolutionPolicy { ShowAllPixelPerfect }

    public List<Entity> entities = new();
    public NezContentManager content = new();

    public Scene() => initialize();

    /// <summary>
    /// Empty here, while Nez stores these values as the default design resolution for scenes.
    /// </summary>
    public static void setDefaultDesignResolution(int width, int height, SceneResolutionPolicy policy, int horizontalBleed, int verticalBleed) { }

    public virtual void initialize() { }

    public virtual void update() { }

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

public class Entity
{
    public string name;
    public Transform transform = new();
    public List<Component> components = new();

    public T addComponent<T>(T component) where T : Component
    {
        component.entity = this;
        components.Add(component);
        return component;
    }
}

public class Component
{
    public Entity entity;
}

public struct CollisionResult { }

public class Mover : Component
{
    /// <summary>
    /// Unlike Nez's Mover, which tests the entity's collider against others and stops short on a
    /// hit, this stub moves by the full motion and always reports an empty collision result.
    /// </summary>
    public void move(Vector2 motion, out CollisionResult collisionResult)
    {
        collisionResult = default;
        entity.transform.position += motion;
    }
}

public class VirtualInput
{
    public enum OverlapBehavior { TakeNewer }
}

public class VirtualIntegerAxis
{
    public List<VirtualAxis.KeyboardKeys> nodes = new();

    public int value => nodes.Select(node => node.value).FirstOrDefault(value => value != 0);
}

public class VirtualAxis
{
    public class KeyboardKeys(VirtualInput.OverlapBehavior overlapBehavior, Keys negative, Keys positive)
    {
        int _single;

        // TakeNewer: with both keys held, the one pressed last wins
        public int value => Keyboard.GetState().IsKeyDown(negative) && Keyboard.GetState().IsKeyDown(positive) ? -_single
            : _single = Keyboard.GetState().IsKeyDown(positive) ? 1 : Keyboard.GetState().IsKeyDown(negative) ? -1 : 0;
    }
}
