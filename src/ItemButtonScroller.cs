/*
 * Draws a scrollable grid of image buttons with IMGUI, one per custom style of optionsSkin, and
 * turns a single touch into a drag, a flick with decaying inertia, or an item pick. Start counts
 * and sizes the items; when isItemsLock is set, the skin's last style is kept as the lock overlay
 * and the unlock thresholds come from UnlockedArray.ItemsList at lockerId. Update moves
 * scrollBarPosition from the touch, OnGUI and DoWindow lay out the grid through
 * GUI.BeginScrollView, and TouchToItemIndex maps a touch back to a cell using itemsIn_axis from
 * DoWindow. A pick goes to onItemClicked, which either raises the purchase dialogue for a locked
 * item or sends a message to listener.
 */
using UnityEngine;

public class ItemButtonScroller : MonoBehaviour
{
    public enum ORIENTATION
    {
        VERTICAL,
        HORIZONTAL
    } ;

    public GUISkin optionsSkin;
    public GUIStyle rowSelectedStyle;
    public int lockerId, scrollerId;
    public ORIENTATION orientation;
    public Vector2 windowPosition;
    public Vector2 windowSize;
    public Vector2 listPadding;
    public Vector2 buttonMargin;
    public Vector2 scrollBarPosition;

    public float scrollerSpeed;
    /// <summary>
    /// Seconds over which the release velocity is interpolated down to zero after the finger lifts.
    /// </summary>
    public float inertiaDuration = 0.75f;
    /// <summary>
    /// Multiplies the item size after the screen conversion in Start.
    /// </summary>
    public float itemSizeFactor = 1f;
    /// <summary>
    /// Items per line across the scroll direction: columns when vertical, rows when horizontal.
    /// DoWindow forces 0 up to 1.
    /// </summary>
    public int parallelItems = 1;

    /// <summary>
    /// Receives IndexRecieved or IndexRecievedSuccess through SendMessage.
    /// </summary>
    public GameObject listener;
    public bool isItemsLock;
    /// <summary>
    /// When true, a pick is reported as soon as the touch begins rather than when it ends.
    /// </summary>
    public bool SendIndexInStart;

    /// <summary>
    /// -1 means no pending pick. Any move larger than 5 pixels clears it, so a drag never counts as
    /// a tap.
    /// </summary>
    private int selectedItemIndex = -1;
    private int totalItems;
    /// <summary>
    /// Scroll speed applied after release, in scroll units per second. Zero means no inertia is
    /// running.
    /// </summary>
    private float scrollVelocity;
    private float timeTouchPhaseEnded;
    private float previousDelta;
    /// <summary>
    /// Bucketed speed of the last Moved delta, from -3 to 3. Its sign and size scale the release
    /// velocity.
    /// </summary>
    private int direction;
    /// <summary>
    /// Grid columns in x and rows in y. DoWindow writes it and TouchToItemIndex reads it.
    /// </summary>
    private Vector2 itemsIn_axis;
    private Vector2 itemSize;

    private Rect windowRect;
    private Rect rBtn;
    private Rect rLock;
    public bool isClickAllow=true;
    private Vector2 listVisibleInWindowSize;
    /// <summary>
    /// Games-played threshold per item: an item stays locked while AppController.gamePlayed is
    /// below its entry.
    /// </summary>
    private int[] lockedItemArray;

    void Start()
    {
        isClickAllow = true;
        if (isItemsLock)
        {
            // The last custom style is the lock image, so it is not counted as an item; with 5
            // styles there are 4 items.
            totalItems = optionsSkin.customStyles.Length-1;

            // Each UnlockedArray adds its array to ItemsList in Awake, and lockerId picks one by
            // its position in that list.
            lockedItemArray = (int[])UnlockedArray.ItemsList[lockerId];


        }
        else
        {
            totalItems = optionsSkin.customStyles.Length;
        }

        // Every item takes the size of the first style's background, converted through
        // AppController.getMWidth and getMHeight.
        itemSize.x = AppController.getMWidth(optionsSkin.customStyles[0].normal.background.width);
        itemSize.y = AppController.getMHeight(optionsSkin.customStyles[0].normal.background.height);

        itemSize.x = itemSize.x * itemSizeFactor;
        itemSize.y = itemSize.y * itemSizeFactor;
    }

    void Update()
    {
        if (!AppController.isDialogue)
        {
            // Only a single touch is tracked. With no touch or several touches, any pick is
            // dropped and the inertia runs instead.
            if (Input.touchCount != 1)
            {
                selectedItemIndex = -1;
                
                if (scrollVelocity != 0.0f)
                {
                    float t = Time.time;
                    t -= timeTouchPhaseEnded;
                    // t is the fraction of inertiaDuration elapsed since release. With 0.75 s, a
                    // release 0.375 s ago gives t 0.5 and half the release velocity.
                    t /= inertiaDuration;

                    float v = Mathf.Lerp(scrollVelocity, 0, t);

                    if (orientation == ORIENTATION.VERTICAL)
                    {
                        // Vertical adds v while horizontal subtracts it, matching the signs the
                        // drag uses below.
                        scrollBarPosition.y += v * Time.deltaTime;
                    }
                    else
                    {
                        scrollBarPosition.x -= v * Time.deltaTime;
                    }

                    // Once the full duration has passed, the velocity is cleared and this block
                    // stops running.
                    if (t >= 1f)
                    {
                        scrollVelocity = 0.0f;
                    }
                }

                return;
            }

            Touch touch = Input.touches[0];
            bool isTouchInsideList = IsTouchInsideList(touch.position);

            if (touch.phase == TouchPhase.Began && isTouchInsideList)
            {
                // A new touch inside the list picks the cell under it and stops any running
                // inertia.
                selectedItemIndex = TouchToItemIndex(touch.position);
                previousDelta = 0f;
                scrollVelocity = 0f;

                if (SendIndexInStart)
                {
                    if (isClickAllow == true)
                    {
                        onItemClicked(selectedItemIndex);
                    }
                }
            }
            else if (touch.phase == TouchPhase.Canceled || !isTouchInsideList)
            {
                // A cancelled touch, or any touch outside the list, drops the pending pick but
                // keeps the current scroll.
                selectedItemIndex = -1;
                previousDelta = 0f;
            }
            else if (touch.phase == TouchPhase.Moved && isTouchInsideList)
            {
                if (orientation == ORIENTATION.VERTICAL)
                {
                    // Moves of 5 pixels or less neither scroll nor cancel the pick, so a slightly
                    // shaky tap still selects.
                    if (touch.deltaPosition.y > 5.0f || touch.deltaPosition.y < -5.0f)
                    {
                        selectedItemIndex = -1;
                        previousDelta = touch.deltaPosition.y;
                        scrollBarPosition.y += touch.deltaPosition.y;
                    }

                    // Buckets the delta into direction: 0 when still, ±1 below 20, ±2 from 20 and
                    // ±3 beyond 70. For example, 30 gives 2 and -75 gives -3.
                    if (touch.deltaPosition.y == 0)
                    {
                        direction = 0;
                    }

                    if (touch.deltaPosition.y < 20)
                    {
                        if (touch.deltaPosition.y > 0)
                        {

                            direction = 1;
                        }
                    }

                    if (touch.deltaPosition.y > 20)
                    {
                        direction = 2;
                    }

                    if (touch.deltaPosition.y > 70)
                    {
                        direction = 3;
                    }

                    if (touch.deltaPosition.y < 0)
                    {
                        if (touch.deltaPosition.y > -20)
                        {

                            direction = -1;
                        }
                    }

                    if (touch.deltaPosition.y <= -20)
                    {
                        direction = -2;
                    }

                    if (touch.deltaPosition.y < -70)
                    {
                        direction = -3;
                    }
                }
                else
                {
                    // Same thresholds as vertical, but the x delta is subtracted from the scroll
                    // position instead of added.
                    if (touch.deltaPosition.x > 5.0f || touch.deltaPosition.x < -5.0f)
                    {
                        selectedItemIndex = -1;
                        previousDelta = touch.deltaPosition.x;
                        scrollBarPosition.x -= touch.deltaPosition.x;
                    }

                    if (touch.deltaPosition.x == 0)
                    {
                        direction = 0;
                    }

                    if (touch.deltaPosition.x < 20)
                    {
                        if (touch.deltaPosition.x > 0)
                        {

                            direction = 1;
                        }
                    }

                    if (touch.deltaPosition.x > 20)
                    {
                        direction = 2;
                    }

                    if (touch.deltaPosition.x > 70)
                    {
                        direction = 3;
                    }

                    if (touch.deltaPosition.x < 0)
                    {
                        if (touch.deltaPosition.x > -20)
                        {

                            direction = -1;
                        }
                    }

                    if (touch.deltaPosition.x <= -20)
                    {
                        direction = -2;
                    }

                    if (touch.deltaPosition.x < -70)
                    {
                        direction = -3;
                    }
                }
            }
            else if (touch.phase == TouchPhase.Ended && isTouchInsideList)
            {
                // A pick that is still set at release means the finger stayed within the 5-pixel
                // threshold, so it counts as a tap.
                if (selectedItemIndex > -1)
                {

                    Debug.Log("Player selected row " + selectedItemIndex);

                    // With SendIndexInStart the item was already reported at Began, so it is not
                    // sent a second time here.
                    if (isClickAllow == true && !SendIndexInStart)
                    {
                        onItemClicked(selectedItemIndex);
                    }

                    scrollVelocity = 0.0f;
                    previousDelta = 0.0f;
                    direction = 0;
                    selectedItemIndex = -1;
                }
                else
                {
                    // Otherwise the touch was a drag. Velocity is direction times scrollerSpeed
                    // divided by the last touch delta time, e.g. direction 2, speed 10 and 0.02 s
                    // give 1000.
                    scrollVelocity = (direction * scrollerSpeed) / touch.deltaTime;

                    // Starts the inertia clock read by the idle branch at the top.
                    timeTouchPhaseEnded = Time.time;
                }
            }
        }
    }

    void OnGUI()
    {
        if (!AppController.isDialogue)
        {
            // The window and list rectangles are rebuilt on every GUI pass. IsTouchInsideList
            // reads these cached values, so hit tests follow the last pass.
            windowRect = new Rect(AppController.getMWidth(windowPosition.x), AppController.getMHeight(windowPosition.y), AppController.getMWidth(windowSize.x), AppController.getMHeight(windowSize.y));
            listVisibleInWindowSize = new Vector2((windowRect.width - (2 * AppController.getMWidth(listPadding.x))), (windowRect.height - (2 * AppController.getMHeight(listPadding.y))));

            // IMGUI tells windows apart by id, so scrollerId must differ from other windows drawn
            // at the same time.
            GUI.Window(scrollerId, windowRect, DoWindow, string.Empty, rowSelectedStyle);


        }

    }

    private void DoWindow(int windowID)
    {
        Rect listRect = new Rect(AppController.getMWidth(listPadding.x), AppController.getMHeight(listPadding.y), listVisibleInWindowSize.x, listVisibleInWindowSize.y);
        // Guards the division below, which would fail with 0 items per line.
        if (parallelItems == 0)
        {
            parallelItems = 1;
        }


        //itemsIn_axis.y in horizontal type is 'No of rows to be displayed'
        int lineCount = 0;
        int column = 0;

        // lineCount is the ceiling of totalItems / parallelItems, e.g. 7 items with 3 per line gives 3
        // lines.
        if (totalItems % parallelItems == 0)
        {
            lineCount = totalItems / parallelItems;
        }
        else
        {
            lineCount = totalItems / parallelItems + 1;
        }

        // In horizontal mode lines run along x, so the line count becomes the column count; in
        // vertical mode it becomes the row count.
        if (orientation == ORIENTATION.HORIZONTAL)
        {
            itemsIn_axis.x = lineCount;
            itemsIn_axis.y = parallelItems;
        }
        else
        {
            itemsIn_axis.y = lineCount;
            itemsIn_axis.x = parallelItems;
        }
        Rect rList;
        Vector2 contentSize;
        // Content size is the item count per axis times item size plus margin; 3 columns with
        // converted size 100 and margin 10 give 330.
        contentSize.x = (itemsIn_axis.x) * (itemSize.x + AppController.getMWidth(buttonMargin.x));
        contentSize.y = (itemsIn_axis.y) * (itemSize.y + AppController.getMHeight(buttonMargin.y));

        rList = new Rect(0, 0, contentSize.x, contentSize.y);


        // Writing the result back keeps scrollBarPosition in step with what the scroll view shows.
        scrollBarPosition = GUI.BeginScrollView(listRect, scrollBarPosition, rList, GUIStyle.none, GUIStyle.none);
        rBtn = new Rect(AppController.getMWidth(buttonMargin.x), AppController.getMHeight(buttonMargin.y), itemSize.x, itemSize.y);
        if (isItemsLock)
        {
            // The lock overlay is offset from the centre of the first button and then advanced in
            // step with rBtn.
            rLock = new Rect(AppController.getMWidth(buttonMargin.x -40)+rBtn.width/2, AppController.getMHeight(buttonMargin.y-60) + rBtn.height/2, AppController.getMWidth(80), AppController.getMWidth(120.0f));
        }


        for (int i = 0; i < totalItems; i++)
        {


            // Only buttons overlapping the visible horizontal range are drawn, but the layout
            // below still advances for every item.
            if (rBtn.xMax >= scrollBarPosition.x && rBtn.xMin <= (scrollBarPosition.x + listRect.width))
            {

                // The button's return value is ignored; picks come from the touch handling in
                // Update.
                GUI.Button(rBtn, string.Empty, optionsSkin.customStyles[i]);

                // The lock overlay is drawn only while AppController.isPurchased is 0 and the
                // item's threshold is unmet.
                if (AppController.isPurchased == 0)
                {
                    if (isItemsLock && IsItemLocked(i))
                    {
                        GUI.Button(rLock, string.Empty, optionsSkin.customStyles[optionsSkin.customStyles.Length-1]);
                    }
                }
            }

            // column is item i's position in its row. After the last column the cursor wraps to
            // the next row, so with 3 columns item 3 starts row two.
            column = (int) (i % itemsIn_axis.x);

            if (column < itemsIn_axis.x - 1)
            {
                rBtn.x += itemSize.x + AppController.getMWidth(buttonMargin.x);

                if (isItemsLock)
                {
                    rLock.x += itemSize.x + AppController.getMWidth(buttonMargin.x);
                }
            }
            else
            {
                rBtn.x = AppController.getMWidth(buttonMargin.x);
                rBtn.y += itemSize.y + AppController.getMHeight(buttonMargin.y);
                if (isItemsLock)
                {
                    rLock.x = AppController.getMWidth(buttonMargin.x -40) + rBtn.width / 2;

                    rLock.y += itemSize.y + AppController.getMHeight(buttonMargin.y);
                }
            }
            
        }
        GUI.EndScrollView();


    }



    private int TouchToItemIndex(Vector2 touchPos)
    {
        int row = -1;
        int column = -1;

        // Touch y counts up from the bottom while GUI y counts down, so it is flipped, then
        // shifted by the scroll, window and padding offsets into content space.
        float touchY = Screen.height - touchPos.y;
        touchY += scrollBarPosition.y;
        touchY -= AppController.getMHeight(windowPosition.y);
        touchY -= AppController.getMHeight(listPadding.y);

        // Row is the floor of that offset over one item pitch; an offset of 250 with pitch 110
        // gives row 2.
        row = Mathf.FloorToInt(touchY / (itemSize.y + AppController.getMHeight(buttonMargin.y)));

        float touchX = touchPos.x;
        touchX += scrollBarPosition.x;
        touchX -= AppController.getMWidth(windowPosition.x);
        touchX -= AppController.getMWidth(listPadding.x);

        column = Mathf.FloorToInt(touchX / (itemSize.x + AppController.getMWidth(buttonMargin.x)));

        // Clamping keeps a touch beyond the grid's edge on the last row or column. A cell past
        // totalItems is rejected in onItemClicked.
        row = Mathf.Min(row, (int)itemsIn_axis.y - 1);
        column = Mathf.Min(column, (int)itemsIn_axis.x - 1);
        // Row-major index: row 2, column 1 in a 3-column grid gives 7.
        return row * (int)itemsIn_axis.x + column;
    }

    private bool IsTouchInsideList(Vector2 touchPos)
    {
        Vector2 guiPoint;


        if (orientation == ORIENTATION.VERTICAL)
        {
            // Flips y into GUI space, where y grows downward, to compare against windowRect.
            guiPoint = new Vector2(touchPos.x, Screen.height - touchPos.y);
        }
        else
        {
            guiPoint = new Vector2(touchPos.x, Screen.height - touchPos.y);
        }

        // The list area is the window inset by the padding, sized from the values cached in OnGUI.
        Rect listArea = new Rect(AppController.getMWidth(listPadding.x) + windowRect.x, AppController.getMHeight(listPadding.y) + windowRect.y, listVisibleInWindowSize.x, listVisibleInWindowSize.y);

        return listArea.Contains(guiPoint);
    }

    private void onItemClicked(int itemIndex)
    {
        // An empty cell on the last line maps past the last item and picks nothing.
        if (itemIndex >= totalItems)
        {
            return;
        }
        Utility.SoundPollInitCall();
        if (isItemsLock)
        {
            // A locked item while unpurchased sets toPlay to the games still needed and shows the
            // purchase dialogue; a threshold of 5 with 3 games played gives 2.
            if (IsItemLocked(itemIndex) && AppController.isPurchased == 0)
            {
                AppController.toPlay = lockedItemArray[itemIndex] - AppController.gamePlayed;
                AppController.showPurchaseDialogue = true;
            }
            else
            {
                
                // Lock-mode lists send IndexRecievedSuccess for unlocked picks, while lists
                // without locking send IndexRecieved; SendMessage calls the method of that name on
                // listener.
                listener.SendMessage("IndexRecievedSuccess", itemIndex);
            }
        }
        else
        {
            listener.SendMessage("IndexRecieved", itemIndex);
        }
        
    }

    private bool IsItemLocked(int indexNumber)
    {
        // The item unlocks once games played reaches its threshold; equality counts as unlocked.
        if (AppController.gamePlayed < lockedItemArray[indexNumber])
        {
            return true;
        }

        return false;
    }
}
