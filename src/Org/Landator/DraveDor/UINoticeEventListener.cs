/*
 * A set of small MonoBehaviours, each implementing one EventSystems handler interface and passing
 * the call to a public delegate field. Get finds or adds the listener on a GameObject, so code can
 * attach a callback without a separate script. The EventSystem calls the interface method; the
 * listener checks its delegate and forwards the event data unchanged. All classes follow the same
 * pattern and differ only in which event they receive.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Org.Landator.DraveDor
{	
	//-------------------------------------------------------------------------
	//	被拖动的时候回调
	//-------------------------------------------------------------------------
	public class UIDragEventListener : MonoBehaviour, IDragHandler
	{
		/// <summary>
		/// Each listener declares its own nested delegate type with the event data type its
		/// interface supplies.
		/// </summary>
		public delegate void EventDelegate(PointerEventData eventData);
		/// <summary>
		/// This is a public field, not an event, so = replaces any earlier handler and += chains
		/// several.
		/// </summary>
		public EventDelegate onDrag;

		/// <summary>
		/// Called by the EventSystem on each pointer move during a drag that started on this
		/// object.
		/// </summary>
		public void OnDrag(PointerEventData eventData)
		{
			// With no handler assigned, the event is dropped without effect.
			if (onDrag != null) 
				onDrag(eventData);
		}
		
		/// <summary>
		/// Returns the listener already on go or adds a new one, so repeated calls share one
		/// component and one delegate field. go must not be null.
		/// </summary>
		static public UIDragEventListener Get(GameObject go)
		{
			UIDragEventListener listener = go.GetComponent<UIDragEventListener>();
			// Unity's overloaded comparison treats a missing component as null, which triggers the
			// add.
			if (listener == null) listener = go.AddComponent<UIDragEventListener>();
			return listener;
		}
	}
	
	//-------------------------------------------------------------------------
	//	拖动结束在上面的时候回调
	//-------------------------------------------------------------------------
	public class UIDropEventListener : MonoBehaviour, IDropHandler
	{
		public delegate void EventDelegate(PointerEventData eventData);
		public EventDelegate onDrop;
		
		/// <summary>
		/// Called on the object under the pointer when a drag ends over it. Unity also walks up the
		/// hierarchy to find a drop handler.
		/// </summary>
		public void OnDrop(PointerEventData eventData)
		{
			if (onDrop != null) 
				onDrop(eventData);
		}
		
		static public UIDropEventListener Get(GameObject go)
		{
			UIDropEventListener listener = go.GetComponent<UIDropEventListener>();
			if (listener == null) listener = go.AddComponent<UIDropEventListener>();
			return listener;
		}
	}
	
	//-------------------------------------------------------------------------
	//	开始拖动的时候回调
	//-------------------------------------------------------------------------
	public class UIBeginDragEventListener : MonoBehaviour, IBeginDragHandler
	{
		public delegate void EventDelegate(PointerEventData eventData);
		public EventDelegate onBeginDrag;
		
		/// <summary>
		/// Unity chooses the drag target by looking for an IDragHandler, so this fires only when
		/// that object also has a drag handler.
		/// </summary>
		public void OnBeginDrag(PointerEventData eventData)
		{
			if (onBeginDrag != null) 
				onBeginDrag(eventData);
		}
		
		static public UIBeginDragEventListener Get(GameObject go)
		{
			UIBeginDragEventListener listener = go.GetComponent<UIBeginDragEventListener>();
			if (listener == null) listener = go.AddComponent<UIBeginDragEventListener>();
			return listener;
		}
	}
	
	//-------------------------------------------------------------------------
	//	结束拖动的时候回调
	//-------------------------------------------------------------------------
	public class UIEndDragEventListener : MonoBehaviour, IEndDragHandler
	{
		public delegate void EventDelegate(PointerEventData eventData);
		public EventDelegate onEndDrag;
		
		/// <summary>
		/// Called once when the drag on this object finishes, wherever the pointer is released.
		/// Like begin drag, it needs a drag handler on the same object.
		/// </summary>
		public void OnEndDrag(PointerEventData eventData)
		{
			if (onEndDrag != null) 
				onEndDrag(eventData);
		}
		
		static public UIEndDragEventListener Get(GameObject go)
		{
			UIEndDragEventListener listener = go.GetComponent<UIEndDragEventListener>();
			if (listener == null) listener = go.AddComponent<UIEndDragEventListener>();
			return listener;
		}
	}
	
	//-------------------------------------------------------------------------
	//	滚动的时候回调
	//-------------------------------------------------------------------------
	public class UIScrollEventListener : MonoBehaviour, IScrollHandler
	{
		public delegate void EventDelegate(PointerEventData eventData);
		public EventDelegate onScroll;
		
		/// <summary>
		/// Called while the pointer is over the object and the scroll wheel moves.
		/// eventData.scrollDelta carries the amount.
		/// </summary>
		public void OnScroll(PointerEventData eventData)
		{
			if (onScroll != null) 
				onScroll(eventData);
		}
		
		static public UIScrollEventListener Get(GameObject go)
		{
			UIScrollEventListener listener = go.GetComponent<UIScrollEventListener>();
			if (listener == null) listener = go.AddComponent<UIScrollEventListener>();
			return listener;
		}
	}
	
	//-------------------------------------------------------------------------
	//	被选中的时候回调
	//-------------------------------------------------------------------------
	public class UIUpdateSelectedEventListener : MonoBehaviour, IUpdateSelectedHandler
	{
		public delegate void EventDelegate(BaseEventData eventData);
		public EventDelegate onUpdateSelected;
		
		/// <summary>
		/// Called every frame while this object is the EventSystem's selected object, so handlers
		/// run repeatedly and should be cheap.
		/// </summary>
		public void OnUpdateSelected(BaseEventData eventData)
		{
			if (onUpdateSelected != null) 
				onUpdateSelected(eventData);
		}
		
		static public UIUpdateSelectedEventListener Get(GameObject go)
		{
			UIUpdateSelectedEventListener listener = go.GetComponent<UIUpdateSelectedEventListener>();
			if (listener == null) listener = go.AddComponent<UIUpdateSelectedEventListener>();
			return listener;
		}
	}
	
	//-------------------------------------------------------------------------
	//	因为成为当前选中对象而触发的事件
	//-------------------------------------------------------------------------
	public class UISelectEventListener : MonoBehaviour, ISelectHandler
	{
		public delegate void EventDelegate(BaseEventData eventData);
		public EventDelegate onSelect;
		
		/// <summary>
		/// Called once when this object becomes the selected object, for example through
		/// EventSystem.SetSelectedGameObject.
		/// </summary>
		public void OnSelect(BaseEventData eventData)
		{
			if (onSelect != null) 
				onSelect(eventData);
		}
		
		static public UISelectEventListener Get(GameObject go)
		{
			UISelectEventListener listener = go.GetComponent<UISelectEventListener>();
			if (listener == null) listener = go.AddComponent<UISelectEventListener>();
			return listener;
		}
	}
	
	//-------------------------------------------------------------------------
	//	当从选中到非选中的时候回调
	//-------------------------------------------------------------------------
	public class UIDeselectEventListener : MonoBehaviour, IDeselectHandler
	{
		public delegate void EventDelegate(BaseEventData eventData);
		public EventDelegate onDeselect;
		
		/// <summary>
		/// Called once when selection moves to another object or is cleared.
		/// </summary>
		public void OnDeselect(BaseEventData eventData)
		{
			if (onDeselect != null) 
				onDeselect(eventData);
		}
		
		static public UIDeselectEventListener Get(GameObject go)
		{
			UIDeselectEventListener listener = go.GetComponent<UIDeselectEventListener>();
			if (listener == null) listener = go.AddComponent<UIDeselectEventListener>();
			return listener;
		}
	}
	
	//-------------------------------------------------------------------------
	//	当取消的时候回调
	//-------------------------------------------------------------------------
	public class UICancelEventListener : MonoBehaviour, ICancelHandler
	{
		public delegate void EventDelegate(BaseEventData eventData);
		public EventDelegate onCancel;
		
		/// <summary>
		/// Called when the input module's cancel button is pressed while this object is selected.
		/// </summary>
		public void OnCancel(BaseEventData eventData)
		{
			if (onCancel != null) 
				onCancel(eventData);
		}
		
		static public UICancelEventListener Get(GameObject go)
		{
			UICancelEventListener listener = go.GetComponent<UICancelEventListener>();
			if (listener == null) listener = go.AddComponent<UICancelEventListener>();
			return listener;
		}
	}

	//-------------------------------------------------------------------------
	//	当有方向的时候回调
	//-------------------------------------------------------------------------
	public class UIMoveEventListener : MonoBehaviour, IMoveHandler
	{
		public delegate void EventDelegate(AxisEventData eventData);
		public EventDelegate onMove;
		
		/// <summary>
		/// Called when navigation input such as arrow keys or a gamepad stick arrives while this
		/// object is selected. eventData.moveDir gives the direction.
		/// </summary>
		public void OnMove(AxisEventData eventData)
		{
			if (onMove != null) 
				onMove(eventData);
		}
		
		static public UIMoveEventListener Get(GameObject go)
		{
			UIMoveEventListener listener = go.GetComponent<UIMoveEventListener>();
			if (listener == null) listener = go.AddComponent<UIMoveEventListener>();
			return listener;
		}
	}

	//-------------------------------------------------------------------------
	//	按下的时候回调
	//-------------------------------------------------------------------------
	public class UIDownEventListener : MonoBehaviour, IPointerDownHandler
	{
		public delegate void EventDelegate(PointerEventData eventData);
		public EventDelegate onDown;
		
		/// <summary>
		/// Called when a pointer is pressed over the object, before any click on release.
		/// </summary>
		public void OnPointerDown(PointerEventData eventData)
		{
			if (onDown != null) 
				onDown(eventData);
		}
		
		static public UIDownEventListener Get(GameObject go)
		{
			UIDownEventListener listener = go.GetComponent<UIDownEventListener>();
			if (listener == null) listener = go.AddComponent<UIDownEventListener>();
			return listener;
		}
	}

	//-------------------------------------------------------------------------
	//	点击的时候回调
	//-------------------------------------------------------------------------
	public class UIClickEventListener : MonoBehaviour, IPointerClickHandler
	{
		public delegate void EventDelegate(PointerEventData eventData);
		public EventDelegate onClick;
		
		/// <summary>
		/// Called on release only when the pointer comes up over the same object that received the
		/// press.
		/// </summary>
		public void OnPointerClick(PointerEventData eventData)
		{
			if (onClick != null) 
				onClick(eventData);
		}
		
		static public UIClickEventListener Get(GameObject go)
		{
			UIClickEventListener listener = go.GetComponent<UIClickEventListener>();
			if (listener == null) listener = go.AddComponent<UIClickEventListener>();
			return listener;
		}
	}
	
}
