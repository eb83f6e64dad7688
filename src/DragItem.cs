/*
 * Lets a UI image be dragged across its canvas and go back to where the drag began unless it was
 * placed correctly. Raycasts are off during the drag so the drop zone underneath, not the item,
 * receives the drop. PuzzleManager fills the hidden fields and calls SetBenar on a correct drop,
 * which snaps the item to the drop zone centre and cancels the return.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragItem : MonoBehaviour,
    IBeginDragHandler, IDragHandler, IEndDragHandler
{
    [HideInInspector] public int indexKarakter;
    [HideInInspector] public PuzzleManager puzzleManager;
    [HideInInspector] public RectTransform dropZoneRect;

    private RectTransform rt;
    private Vector2 posAwal;
    private bool sudahDiletakkan = false;

    void Awake()
    {
        rt = GetComponent<RectTransform>();
    }

    public void ResetItem()
    {
        sudahDiletakkan = false;
    }

    public void SetBenar()
    {
        sudahDiletakkan = true;
        rt.anchoredPosition = CalcSnapPositionLocal(dropZoneRect, rt);
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        posAwal = rt.anchoredPosition;
        GetComponent<CanvasGroup>().blocksRaycasts = false;
    }

    public void OnDrag(PointerEventData eventData)
    {
        RectTransform canvasRT = GetComponentInParent<Canvas>().GetComponent<RectTransform>();
        Vector2 localPoint;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(
            canvasRT, eventData.position, eventData.pressEventCamera, out localPoint);
        rt.anchoredPosition = localPoint;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        GetComponent<CanvasGroup>().blocksRaycasts = true;
        // The return runs 0.2 s later and does nothing if SetBenar has marked the item placed by
        // then.
        Invoke("KembaliKePosisiAsal", 0.2f);
    }

    Vector2 CalcSnapPositionLocal(RectTransform drop, RectTransform item)
    {
        // Centre of the drop rect in its own space: x -50 with width 100 gives 0. The point goes
        // through world space when the item has another parent.
        float snapLocalX = drop.rect.x + drop.rect.width / 2f;
        float snapLocalY = drop.rect.y + drop.rect.height / 2f;

        if (item.parent == drop)
        {
            return new Vector2(snapLocalX, snapLocalY);
        }
        else
        {
            Vector3 snapWorld = drop.TransformPoint(new Vector3(snapLocalX, snapLocalY, 0));
            return item.parent.InverseTransformPoint(snapWorld);
        }
    }

    public void KembaliKePosisiAsal()
    {
        if (!sudahDiletakkan)
        {
            rt.anchoredPosition = posAwal;
        }
    }
}
