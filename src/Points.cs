/*
 * An editor helper lays out a grid of points from the inspector and draws each one as a gizmo
 * sphere, green when usable and red otherwise.
 */
using UnityEngine;

public class Points : MonoBehaviour {
    public Point[] points;
    public int col;
    public int row;
    public float colSpace;
    public float rowSpace;
    [ContextMenu("设置点")]
    public void Set() {
        // Centering uses integer col/2, so an odd count is symmetric: col 5 with colSpace 1 gives
        // x from -2 to 2, while col 4 gives -2 to 1.
        float cw = -(col/2)*colSpace;
        float rw = -(row / 2) * rowSpace;
        int index = 0;
        for (int j = 0; j < row; j++) {
            for (int i = 0; i < col; i++) {
                // Fills row by row and stops when the array is shorter than the grid; entries
                // beyond row*col keep their old positions.
                if (index >= points.Length)
                    return;
                points[index].pos.x = cw + colSpace*i;
                points[index].pos.y = rw + rowSpace*j;
                // Every point takes the z of the first point.
                points[index].pos.z = points[0].pos.z;
                index++;
            }
        }
    }
    void OnDrawGizmos() {
        if(points==null)
            return;
        for (int i = 0; i < points.Length; i++) {
            Point p = points[i];
            Gizmos.color = p.canUse ? Color.green : Color.red;
            Gizmos.DrawSphere(p.pos, 0.1f);
        }
    }
}
[System.Serializable]
public class Point
{
    public Vector3 pos;
    public bool canUse;
}
