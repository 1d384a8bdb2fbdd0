/*
 * UI element that follows the pointer while dragged. On release it casts a ray along +z for up to
 * 10 units. If the ray hits a collider tagged "HitObject", it passes its ItemID to the
 * DragCheckScript on DragObject. In every case it then snaps back to its start position.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragScript : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler  {
    
    public Canvas canvas;
    public RectTransform rectTransform;
    public float range;

    public int ItemID;

    public RaycastHit hit;

    public Vector3 OriginalPos;
    public GameObject DragObject;
    public DragCheckScript DragCheckComponent;
        // Start is called before the first frame update

    void Start()
    {

        DragCheckComponent = DragObject.GetComponent<DragCheckScript>();
        OriginalPos = this.transform.position;
        rectTransform = GetComponent<RectTransform>();
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Pointer delta is in screen pixels; dividing it by the canvas scale factor converts it to
        // anchored-position units, so the element stays under the pointer on scaled canvases.
        rectTransform.anchoredPosition += eventData.delta / canvas.scaleFactor;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {

    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (Physics.Raycast(this.transform.position, Vector3.forward, out hit, 10))
        {
            if (hit.collider.gameObject.tag == "HitObject")
            {
                DragCheckComponent.CheckOrder(ItemID);
                Debug.Log("Raycast hit!");
            }
        }
        
            transform.position = OriginalPos;
    }
    
    

    // Update is called once per frame
    void Update()
    {
        Debug.DrawRay(this.transform.position, Vector3.forward);
    }
    
}
