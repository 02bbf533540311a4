/*
 * Lays out lists of RectTransforms as grids inside a content RectTransform. getContextSize works
 * out the content size from item count, cell size, gaps and column count. getPos places a cell by
 * row and column from an origin. The update methods combine the two: they resize the container,
 * set each item's anchoredPosition, and can slide each item in from 500 units below with a delay
 * that grows per row. The origin is half a cell in from the top-left of the computed area, so the
 * grid is centred on the point anchoredPosition is measured from, with rows going downward as more
 * negative y. Dictionary overloads copy the values into a list in enumeration order and forward to
 * the list versions.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace Code.Game_hotfix.GameLib
{
    public class CalcScroll
    {
        /// <summary>
        /// Rows are count / cols_count rounded up. Example: 7 items, 3 columns, cell 100×50, gap 10
        /// give 3 rows, width 2·10 + 3·100 = 320 and height 2·10 + 3·50 = 170. A count of 0 gives 0
        /// rows and a height of −gap, and cols_count 0 divides by zero.
        /// </summary>
        public static Vector2 getContextSize(int count, float width, float height, float gap, int cols_count = 1)
        {
            int rows_count = count / cols_count;
            if (count % cols_count > 0)
            {
                rows_count += 1;
            }

            float width_Size = (cols_count - 1) * gap + width * (cols_count);
            float height_Size = (rows_count - 1) * gap + height * rows_count;
            return new Vector2(width_Size, height_Size);
        }

        public static Vector2 getContextSize(int count, int colCount, float width, float height, float gap, int cols_count = 1)
        {
            int rows_count = count / cols_count;
            if (count % cols_count > 0)
            {
                rows_count += 1;
            }

            float width_Size = (cols_count - 1) * gap + width * (cols_count);
            float height_Size = (rows_count - 1) * gap + height * rows_count;
            return new Vector2(width_Size, height_Size);
        }

        /// <summary>
        /// 获取容器内部高宽大小
        /// </summary>
        /// <returns></returns>
        public static Vector2 getContextSize(int count, float width, float height, float width_gap, float height_gap,int cols_count=1)
        {
            int rows_count = count/cols_count;
            if (count%cols_count>0)
            {
                rows_count += 1;
            }
            float width_Size = (cols_count - 1) * width_gap + width * (cols_count);
            float height_Size = (rows_count - 1) * height_gap + height * rows_count;
            return new Vector2(width_Size, height_Size);
        }

        /// <summary>
        /// 获取容器高度
        /// </summary>
        /// <param name="rows"></param>
        /// <param name="height_gap"></param>
        /// <param name="contextArea"></param>
        /// <param name="colCount"></param>
        /// <returns></returns>
        public static Vector2 getContentSize_irregular(List<RectTransform> rows, float height_gap, RectTransform contextArea,
            int colCount = 1)
        {
            // Single-column list of variable-height items. The content height sums each item's
            // height plus height_gap, so one gap also follows the last item. width ends up as the
            // last item's width.
            float contentHeight = 0;
            float width = 0;
            foreach (var item in rows)
            {
                contentHeight += (item.sizeDelta.y + height_gap);
                width = item.sizeDelta.x;
            }

            //调整父容器大小
            contextArea.sizeDelta = new Vector2(contextArea.sizeDelta.x, contentHeight);

            int item_index = 0;
            int gaps_above = 0;
            float top = 0;
            foreach (var item in rows)
            {
                // Each centre sits half its own height below the heights stacked above it, plus
                // one gap per item above. Example with heights 40 and 60 and gap 10: the first
                // item is at y −20, the second at y −(40 + 30 + 10) = −80, and the content height
                // is 120.
                Vector2 p = new Vector2(width / 2f, -top - item.sizeDelta.y / 2f - height_gap * gaps_above);
                top += item.sizeDelta.y;

                //调整子元素位置
                Vector3 pos = new Vector3(p.x, p.y, 0);
                item.rectTransform().anchoredPosition = pos;


                // Slide-in: the item jumps 500 units down in 0.01 s, then rises back over 0.1 s
                // plus 0.1 s per earlier item, so the list cascades in.
                Sequence sequence = DOTween.Sequence();
                sequence.Append(item.DOAnchorPosY(pos.y - 500f, 0.01f));
                sequence.Append(item.DOAnchorPosY(pos.y, 0.1f + item_index * 0.1f));

                item_index++;
                gaps_above++;
            }

            // Only sizes and positions; the returned vector is always zero.
            return Vector2.zero;
        }

        /// <summary>
        /// 获取子元素坐标 ( 格子大小为Vector2(width,height))
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="gap"></param>
        /// <param name="pyx"></param>
        /// <param name="pyy"></param>
        /// <returns></returns>
        public static Vector2 getPos(int row, int col, float width, float height, float gap, float pyx, float pyy)
        {
            // Example: row 1, col 2, cell 100×50, gap 10 and origin (0,0) give (2·10 + 2·100, −(10
            // + 50)) = (220, −60).
            float x = pyx + (col * gap + width * col);
            float y = pyy - (row * gap + height * row);
            return new Vector2(x, y);
        }

        /// <summary>
        /// 获取子元素坐标 ( 格子大小为Vector2(width,height))
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="width_gap"></param>
        /// <param name="height_gap"></param>
        /// <param name="pyx"></param>
        /// <param name="pyy"></param>
        /// <returns></returns>
        public static Vector2 getPos(int row, int col, float width, float height, float width_gap, float height_gap, float pyx, float pyy)
        {
            // Same as the overload above, with separate horizontal and vertical gaps.
            float x = pyx + (col * width_gap + width * col);
            float y = pyy - (row * height_gap + height * row);
            return new Vector2(x, y);
        }

        /// <summary>
        /// 获取上一个相对于该层级的位置
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <param name="last_width"></param>
        /// <param name="last_height"></param>
        /// <param name="width_gap"></param>
        /// <param name="height_gap"></param>
        /// <param name="pyx"></param>
        /// <param name="pyy"></param>
        /// <returns></returns>
        public static Vector2 getPosFromLastverticality(int row, int col, float last_width, float last_height, float width_gap,
            float height_gap, float pyx, float pyy)
        {
            // Unlike getPos, the extent covered so far is passed in directly as last_width and
            // last_height instead of being multiplied from a fixed cell size. Gaps are still
            // multiplied by col and row.
            float x = pyx + (col * width_gap + last_width);
            float y = pyy - (row * height_gap + last_height);
            return new Vector2(x, y);
        }

        //如果不居中用偏移量
        public static void updateScaleContextRowsAndCols(Vector2 gridSize, int colCount, float width_gap, float height_gap,
            Dictionary<string, RectTransform> rows, RectTransform contextArea, bool isDt = true)
        {
            // Layout order follows the dictionary's enumeration order; no top or bottom gap is
            // passed on.
            List<RectTransform> rowList = new List<RectTransform>();
            foreach (var item in rows)
            {
                rowList.Add(item.Value);
            }

            updateScaleContextRowsAndCols(gridSize, colCount, width_gap, height_gap, rowList, contextArea, 0, 0, isDt);
        }

        public static void updateScaleContextRowsAndCols(Vector2 gridSize, int colCount, float width_gap, float height_gap,
            List<RectTransform> rows, RectTransform contextArea,
            float firstHightGap = 0, float bottomGap = 0, bool isDt = true)
        {
            //计算容器大小
            Vector2 contextSize = getContextSize(rows.Count, gridSize.x, gridSize.y, width_gap, height_gap, colCount);
            //装载容器大小调整
            contextArea.sizeDelta = new Vector2(contextArea.sizeDelta.x, contextSize.y + firstHightGap + bottomGap);

            int row_index = 0;
            int col_index = 0;

            foreach (var item in rows)
            {
                // Items fill row by row: index 5 with 3 columns lands at row 1, column 2. The
                // slide-in delay uses the row, so each row arrives together.
                row_index = col_index / colCount;
                Vector2 p = getPos(row_index, col_index % colCount, gridSize.x, gridSize.y, width_gap, height_gap,
                    -contextSize.x / 2f + gridSize.x / 2f, contextSize.y / 2f - gridSize.y / 2f - firstHightGap + bottomGap);
                Vector3 pos = new Vector3(p.x, p.y, 0);
                // Scale is reset to 1, and both localPosition and anchoredPosition are written;
                // anchoredPosition is written last, so its value is the one kept.
                item.transform.localPosition = pos;
                item.transform.localScale = Vector3.one;
                item.rectTransform().anchoredPosition = pos;

                if (isDt)
                {
                    Sequence sequence = DOTween.Sequence();
                    sequence.Append(item.DOAnchorPosY(pos.y - 500f, 0.01f));
                    sequence.Append(item.DOAnchorPosY(pos.y, 0.1f + row_index * 0.1f));
                }

                col_index++;
            }

            // After layout, the content's local y is set to 0 and its x is kept.
            contextArea.localPosition = new Vector3(contextArea.localPosition.x, 0);
        }

        /// <summary>
        /// 根据格子大小设置容器大小（超过容器大小会产生滚动方法）
        /// </summary>
        /// <param name="gridSize"></param>
        /// <param name="colCount"></param>
        /// <param name="gap"></param>
        /// <param name="rows"></param>
        /// <param name="contextArea"></param>
        public static void updateScrollContext(Vector2 gridSize, int colCount, float gap,
            Dictionary<string, RectTransform> rows, RectTransform contextArea, float firstHightGap = 0, bool isAutoMove = true)
        {
            List<RectTransform> rowList = new List<RectTransform>();
            foreach (var item in rows)
            {
                rowList.Add(item.Value);
            }

            updateScrollContext(gridSize, colCount, gap, rowList, contextArea, firstHightGap, isAutoMove);
        }

        /// <summary>
        /// Here firstHightGap enlarges the container and moves every item down by that amount, and
        /// there is no bottom gap. perAutomoveTime sets both the base and the per-row rise time:
        /// with 0.2, row 2 rises over 0.2 + 2·0.2 = 0.6 s.
        /// </summary>
        public static void updateScrollContext(Vector2 gridSize, int colCount, float gap, List<RectTransform> rows, RectTransform contextArea,
             float firstHightGap = 0, bool isAutoMove = true, float perAutomoveTime = 0.1f)
        {
            //计算容器大小
            Vector2 contextSize = getContextSize(rows.Count, gridSize.x, gridSize.y, gap, colCount);
            //装载容器大小调整
            contextArea.sizeDelta = new Vector2(contextArea.sizeDelta.x, contextSize.y + firstHightGap);

            int row_index = 0;
            int col_index = 0;
            foreach (var item in rows)
            {
                row_index = col_index / colCount;
                Vector2 p = getPos(row_index, col_index % colCount, gridSize.x, gridSize.y, gap, -contextSize.x / 2f + gridSize.x / 2f,
                    contextSize.y / 2f - gridSize.y / 2f);
                Vector3 pos = new Vector3(p.x, p.y - firstHightGap, 0);
                item.rectTransform().anchoredPosition = pos;

                Sequence sequence = DOTween.Sequence();

                if (isAutoMove)
                {
                    sequence.Append(item.DOAnchorPosY(pos.y - 500f, 0.01f));
                    sequence.Append(item.DOAnchorPosY(pos.y, perAutomoveTime + row_index * perAutomoveTime));
                }

                col_index++;
            }
        }

        public static void updateScrollContextHorizontal(Vector2 gridSize, float gap, List<RectTransform> rows, RectTransform contextArea)
        {
            //计算容器大小
            Vector2 contextSize = rows.Count == 0 ? Vector2.zero : getContextSize(rows.Count, gridSize.x, gridSize.y, gap, rows.Count);
            //装载容器大小调整
            contextArea.sizeDelta = new Vector2(contextSize.x, contextSize.y);
            var cols = rows.Count;
            int row_index = 0;
            int col_index = 0;
            foreach (var item in rows)
            {
                // With cols equal to the item count, row_index is always 0, so every item rises
                // over the same 0.1 s.
                row_index = col_index / cols;
                Vector2 p = getPos(row_index, col_index % cols, gridSize.x, gridSize.y, gap, -contextSize.x / 2f + gridSize.x / 2f,
                    contextSize.y / 2f - gridSize.y / 2f);
                Vector3 pos = new Vector3(p.x, p.y, 0);
                item.rectTransform().anchoredPosition = pos;

                Sequence sequence = DOTween.Sequence();

                sequence.Append(item.DOAnchorPosY(pos.y - 500f, 0.01f));
                sequence.Append(item.DOAnchorPosY(pos.y, 0.1f + row_index * 0.1f));

                col_index++;
            }
        }
    }
}
