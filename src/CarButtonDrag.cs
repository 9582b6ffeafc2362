/*
 * Turns a RectTransform into a paged strip the user drags along X and/or Y. OnDrag moves the
 * content by the scaled pointer delta and derives the inherited nowPage from the offset from the
 * starting anchored position; OnEndDrag adds a flick when the drag stayed on one page, clamps, and
 * sends nowPage by message. When not dragging, Update eases the content to the current page's
 * position.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
public class CarButtonDrag : PageSelect, IPointerUpHandler, IEventSystemHandler, IPointerDownHandler, IDragHandler, IEndDragHandler
{
	public float moveScale = 3f;

	public float moveSpeed = 5f;

	public float movePageByDragSpeed = 50f;

	public bool draging;

	public RectTransform rectTransfrom;

	public bool moveX = true;

	public bool moveY;

	public bool fixLimit;

	public float pageDistance = 1280f;

	private Vector2 vec = Vector2.zero;

	private Vector2 oldPosition;

	private Vector2 oldAnchoredPosition;

	public int oldPage;

	private float screenScale;

	public bool useSendMessageUpwards;

	public string SendMessageUpwards = "DragEnd";

	public Vector2 _movePosition;

	public void SendDragEnd()
	{
		if (useSendMessageUpwards)
		{
			// The field SendMessageUpwards holds the method name, DragEnd by default, and
			// receivers get nowPage as the argument.
			base.gameObject.SendMessageUpwards(SendMessageUpwards, nowPage, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			base.gameObject.SendMessage(SendMessageUpwards, nowPage, SendMessageOptions.DontRequireReceiver);
		}
	}

	private void Awake()
	{
		// Normalises pointer deltas to an 800-pixel-wide reference: on a 1600-pixel screen the
		// factor is 0.5.
		screenScale = 800f / (float)Screen.width;
		// Page 0 rests at this position; every page target and limit is an offset from it.
		oldAnchoredPosition = rectTransfrom.anchoredPosition;
	}

	public void OnPointerUp(PointerEventData eventData)
	{
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		oldPage = nowPage;
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		draging = false;
		// A drag that already crossed a page boundary keeps that page with no flick added.
		if (nowPage != oldPage)
		{
			SendDragEnd();
			return;
		}
		if (moveX)
		{
			// vec holds only the last OnDrag delta; with movePageByDragSpeed 50, a final delta.x
			// of 60 steps back one page.
			if (vec.x > movePageByDragSpeed)
			{
				nowPage--;
			}
			if (vec.x < 0f - movePageByDragSpeed)
			{
				nowPage++;
			}
		}
		if (moveY)
		{
			if (vec.y > movePageByDragSpeed)
			{
				nowPage--;
			}
			if (vec.y < 0f - movePageByDragSpeed)
			{
				nowPage++;
			}
		}
		if (nowPage < 0)
		{
			nowPage = 0;
		}
		if (nowPage > maxPage - 1)
		{
			nowPage = maxPage - 1;
		}
		// Receivers get the page the flick settled on.
		SendDragEnd();
	}

	public void OnDrag(PointerEventData eventData)
	{
		Vector2 offsetPosition = rectTransfrom.anchoredPosition - oldAnchoredPosition;
		_movePosition = offsetPosition;
		if (moveX)
		{
			// Uses the offset before this frame's delta; with pageDistance 1280 an offset of -1900
			// gives -RoundToInt(-1.48) = 1.
			nowPage = -Mathf.RoundToInt(offsetPosition.x / pageDistance);
		}
		if (moveY)
		{
			nowPage = -Mathf.RoundToInt(offsetPosition.y / pageDistance);
		}
		if (nowPage < 0)
		{
			nowPage = 0;
		}
		if (nowPage > maxPage - 1)
		{
			nowPage = maxPage - 1;
		}
		offsetPosition = eventData.delta * moveScale * screenScale;
		if (!moveX)
		{
			offsetPosition.x = 0f;
		}
		if (!moveY)
		{
			offsetPosition.y = 0f;
		}
		rectTransfrom.anchoredPosition += offsetPosition;
		if (fixLimit)
		{
			if (moveX)
			{
				// Keeps the offset within -(maxPage-1)*pageDistance to 0; with 3 pages and 1280
				// that is -2560 to 0.
				if (rectTransfrom.anchoredPosition.x - oldAnchoredPosition.x < (float)(-(maxPage - 1)) * pageDistance)
				{
					offsetPosition = rectTransfrom.anchoredPosition;
					offsetPosition.x = (float)(-(maxPage - 1)) * pageDistance + oldAnchoredPosition.x;
					rectTransfrom.anchoredPosition = offsetPosition;
				}
				if (rectTransfrom.anchoredPosition.x - oldAnchoredPosition.x > 0f)
				{
					offsetPosition = rectTransfrom.anchoredPosition;
					offsetPosition.x = 0f + oldAnchoredPosition.x;
					rectTransfrom.anchoredPosition = offsetPosition;
				}
			}
			if (moveY)
			{
				if (rectTransfrom.anchoredPosition.y - oldAnchoredPosition.y < (float)(-(maxPage - 1)) * pageDistance)
				{
					offsetPosition = rectTransfrom.anchoredPosition;
					offsetPosition.y = (float)(-(maxPage - 1)) * pageDistance + oldAnchoredPosition.y;
					rectTransfrom.anchoredPosition = offsetPosition;
				}
				if (rectTransfrom.anchoredPosition.y - oldAnchoredPosition.y > 0f)
				{
					offsetPosition = rectTransfrom.anchoredPosition;
					offsetPosition.y = 0f + oldAnchoredPosition.y;
					rectTransfrom.anchoredPosition = offsetPosition;
				}
			}
		}
		draging = eventData.dragging;
		vec = eventData.delta;
	}

	private void Update()
	{
		if (!draging)
		{
			if (moveX)
			{
				// Lerp by moveSpeed*deltaTime closes a fixed share of the gap each frame, so the
				// motion eases out.
				rectTransfrom.anchoredPosition = Vector2.Lerp(rectTransfrom.anchoredPosition, new Vector2((float)(-nowPage) * pageDistance + oldAnchoredPosition.x, oldAnchoredPosition.y), moveSpeed * Time.deltaTime);
			}
			if (moveY)
			{
				rectTransfrom.anchoredPosition = Vector2.Lerp(rectTransfrom.anchoredPosition, new Vector2(oldAnchoredPosition.x, (float)(-nowPage) * pageDistance + oldAnchoredPosition.y), moveSpeed * Time.deltaTime);
			}
		}
	}
}
