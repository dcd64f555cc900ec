/*
 * Bends UI text around a vertical cylinder by rewriting each vertex's x and z in the graphic's
 * mesh, leaving y untouched.
 */
namespace UnityEngine.UI.Extensions
{
	[AddComponentMenu("UI/Effects/Extensions/Cylinder Text")]
    [RequireComponent(typeof(Text), typeof(RectTransform))]
	public class CylinderText : BaseMeshEffect 
	{
        public float radius;
        RectTransform rectTrans;

        protected override void Awake()
        {
            base.Awake();
            rectTrans = GetComponent<RectTransform>();
            OnRectTransformDimensionsChange(); 
        }
        protected override void OnEnable()
        {
            base.OnEnable(); 
            rectTrans = GetComponent<RectTransform>();
            OnRectTransformDimensionsChange(); 
        }

       public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive()) {return;}
            int count = vh.currentVertCount;
            // A zero radius would divide by zero in the mapping below, so the mesh is left flat.
            // An empty mesh has nothing to bend.
            if (!IsActive() || count == 0 || radius == 0)
            {
                return;
            }


            for (int i = 0; i < vh.currentVertCount; i++)
            {
                UIVertex vertex = new UIVertex();
                vh.PopulateUIVertex(ref vertex, i);

                var xPos = vertex.position.x;
                // x is treated as arc length, so x/radius is the angle in radians. With radius 100
                // and x 50 the angle is 0.5, giving x ≈ 47.9 and z ≈ -87.8, while x 0 lands at z =
                // -100.
                vertex.position.z =  -radius * Mathf.Cos(xPos/(radius));
                 vertex.position.x =  radius * Mathf.Sin(xPos /(radius));
                vh.SetUIVertex(vertex, i);
            }
        }
	}
}
