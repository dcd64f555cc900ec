/*
 * Draws an outline behind a UI graphic by copying its vertices four times. Each copy is tinted
 * with effectColor and shifted diagonally by effectDistance. The shift is scaled down when a
 * sibling Text shrinks its font through best fit. The mesh is read into a triangle list, the
 * shadow passes run in place on that list, and the result is written back into the same mesh.
 */
using System.Collections.Generic;

namespace UnityEngine.UI.Extensions
{

    [AddComponentMenu("UI/Effects/Extensions/BestFit Outline")]
    public class BestFitOutline : Shadow
    {
        protected BestFitOutline()
        {

        }
        #region implemented abstract members of BaseMeshEffect

        public override void ModifyMesh(Mesh mesh)
        {
            if (!this.IsActive())
                return;

            var verts = new List<UIVertex>();
            using (var vh = new VertexHelper(mesh))
            {
                vh.GetUIVertexStream(verts);
            }



            var text = GetComponent<Text>();

            float resizeFactor = 1;
            if (text && text.resizeTextForBestFit)
           {
                // This is the ratio of the size best fit chose to one below the maximum. For
                // example, fontSizeUsedForBestFit 14 with resizeTextMaxSize 30 gives 14/29, about
                // 0.48, so the outline offset shrinks roughly in step with the text.
                resizeFactor = (float)text.cachedTextGenerator.fontSizeUsedForBestFit /(float)(text.resizeTextMaxSize - 1);
            }



            int start = 0;
            int end = verts.Count;
            // Each call tints and offsets the vertices in [start, end) and appends unshifted
            // copies after them. The next pass then works on those copies, so after four passes
            // the list holds four shadow sets followed by the original glyphs, which are drawn
            // last and stay on top.
            ApplyShadowZeroAlloc(verts, effectColor, start, verts.Count, effectDistance.x * resizeFactor, effectDistance.y * resizeFactor);

            start = end;
            end = verts.Count;
            ApplyShadowZeroAlloc(verts, effectColor, start, verts.Count, effectDistance.x * resizeFactor, -effectDistance.y * resizeFactor);

            start = end;
            end = verts.Count;
            ApplyShadowZeroAlloc(verts, effectColor, start, verts.Count, -effectDistance.x * resizeFactor, effectDistance.y * resizeFactor);

            start = end;
            end = verts.Count;
            ApplyShadowZeroAlloc(verts, effectColor, start, verts.Count, -effectDistance.x * resizeFactor, -effectDistance.y * resizeFactor);

            using (var vh2 = new VertexHelper())
            {

                vh2.AddUIVertexTriangleStream(verts);
                vh2.FillMesh(mesh);
            }
        }

        #endregion
    }


}
