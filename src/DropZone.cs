/*
 * Grows the drop area to 1.05 times its size while the pointer is over it and hands any dropped
 * object carrying a DragItem to puzzleManager.CekJawaban; other drops are ignored.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DropZone : MonoBehaviour,
    IDropHandler, IPointerEnterHandler, IPointerExitHandler
{
    public PuzzleManager puzzleManager;

    public void OnPointerEnter(PointerEventData eventData)
    {
        GetComponent<RectTransform>().localScale = Vector3.one * 1.05f;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        GetComponent<RectTransform>().localScale = Vector3.one;
    }

    public void OnDrop(PointerEventData eventData)
    {
        DragItem item = eventData.pointerDrag.GetComponent<DragItem>();
        if (item != null)
            puzzleManager.CekJawaban(item);
    }
}
