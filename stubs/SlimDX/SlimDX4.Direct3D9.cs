// Stand-in for SlimDX's Direct3D 9 (named SlimDX4 in the project's code), used by the rotating 3D model view.
// Direct3D is not on Linux and the project loads no mesh or texture of this namespace through any call, so the
// device only keeps the transforms, states, light, material and texture it is given; a mesh draws nothing.
using System.Collections.Generic;

namespace SlimDX4.Direct3D9
{
    public enum TransformState { World, View, Projection }
    public enum RenderState { CullMode, ZWriteEnable, AlphaBlendEnable }
    public enum LightType { Directional }
    public enum VertexFormat { None }

    public struct Light
    {
        public LightType Type;
        public Color4 Diffuse, Specular;
        public Vector3 Direction;
    }

    public struct Material { }

    public class Texture { }

    public class Mesh
    {
        public VertexFormat VertexFormat;

        public void DrawSubset(int subset) { }
    }

    public class Device
    {
        public Material Material;
        public VertexFormat VertexFormat;
        readonly Dictionary<TransformState, Matrix> Transforms = new Dictionary<TransformState, Matrix>();
        readonly Dictionary<RenderState, object> States = new Dictionary<RenderState, object>();
        readonly Dictionary<int, Light> Lights = new Dictionary<int, Light>();
        readonly Dictionary<int, Texture> Textures = new Dictionary<int, Texture>();

        public void SetTransform(TransformState state, Matrix matrix) { Transforms[state] = matrix; }

        public void SetRenderState(RenderState state, bool enable) { States[state] = enable; }

        public void SetRenderState<T>(RenderState state, T value) { States[state] = value; }

        public void SetLight(int index, Light light) { Lights[index] = light; }

        public void SetTexture(int stage, Texture texture) { Textures[stage] = texture; }
    }
}
