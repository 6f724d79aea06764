/*
 * Serves a query's rows one page at a time while reading from the database in larger windows.
 * PagedRepository runs a count query to derive the page total and caches up to three pages of rows
 * from the data query, starting at a stored row offset. FetchPage slices a page from that cache,
 * reloading a window around the page when the cache does not cover it. PageReader, made by
 * CreateReader, tracks the current page and its rows and moves between pages through FetchPage.
 */
using System;
using System.Collections;

namespace DAL
{
    public class PagedRepository
    {
        /// <summary>
        /// Taken once in the constructor and used for every count and data query; a failing query
        /// clears it.
        /// </summary>
        private DALDBSession _session;

        private bool _initialized;

        /// <summary>
        /// Window size in pages: each reload asks for _cachedMaxPages * PageSize rows, 60 with the
        /// defaults.
        /// </summary>
        private int _cachedMaxPages = 3;

        /// <summary>
        /// Zero-based offset of the first cached row; FetchPage turns page numbers into row offsets
        /// and compares them with this value.
        /// </summary>
        private int _cachedFromResult;

        private IList _cachedData = new ArrayList();

        private int _pageSize = 20;
        /// <summary>
        /// Gets or sets the amount of row per page
        /// </summary>
        public int PageSize
        {
            get { return _pageSize; }
            set
            {
                if (!(value > 0))
                    throw new ArgumentException("PageSize 值必须大于0");
                // The new size is stored first because CountTotlePage divides by PageSize. Cached
                // rows are kept, since FetchPage works in row offsets that do not depend on the
                // page size.
                _pageSize = value;
                CountTotlePage();
            }
        }

        private int _totlePage = 1;
         /// <summary>
        /// Gets the last page number
        /// </summary>
        internal int TotlePage {
            get {
                // The first read triggers a count and a load of the window around page 1. lastPage
                // exists only because LoadCachedData takes its page by ref.
                if (!Initialized)
                {
                    int lastPage = 1;
                    LoadCachedData(ref lastPage);
                }
                return _totlePage;
            }
        }

        private int _totleCount = 0;
        /// <summary>
        /// Gets the amount of all rows in DB
        /// </summary>
        internal int TotleCount{
            get {
                if (!Initialized)
                {
                    int lastPage = 1;
                    LoadCachedData(ref lastPage);
                }
                return _totleCount;
            }
        }

        internal IList FetchPage(ref int pageIndex)
        {
            // Once a count has succeeded, TotlePage does not recount, so this check uses the total
            // from the last count or reload.
            if (pageIndex < 1 || pageIndex > this.TotlePage)
                throw new IndexOutOfRangeException("页数索引越界");

            // Rows are zero-based. With PageSize 20, page 5 covers rows 80 to 99. A cache that
            // starts at row 60 and holds 60 rows ends at row 119, so cache items 20 to 39 are
            // returned.
            int pageFirstIndex = (pageIndex - 1) * PageSize;
            int pageLastIndex = pageFirstIndex + PageSize - 1;
            int chachedIndex = _cachedFromResult + _cachedData.Count - 1;
            if (pageFirstIndex >= _cachedFromResult)
            {
                if (pageLastIndex <= chachedIndex)
                {
                    return SubList(_cachedData, pageFirstIndex - _cachedFromResult, PageSize);
                }
                else if (chachedIndex == this._totleCount-1)
                {
                    return SubList(_cachedData, pageFirstIndex - _cachedFromResult, PageSize);
                }
            }

            // Reloads a window around the page, which recounts and may clamp pageIndex, then
            // retries the lookup against the new cache.
            LoadCachedData(ref pageIndex);
            return FetchPage(ref pageIndex);
        }

        /// <summary>
        /// Gets or sets the query string for counting rows
        /// </summary>
        public string CountQueryString
        {
            get { return _countQueryString; }
            set { _countQueryString = value; }
        }
        private string _countQueryString = string.Empty;

        /// <summary>
        /// Gets or sets the query string for fetching rows
        /// </summary>
        public string DataQueryString
        {
            get { return _dataQueryString; }
            set { _dataQueryString = value; }
        }
        private string _dataQueryString = string.Empty;

        protected int CountTotlePage()
        {
            try
            {
                int objCount = 0;
                // The result is unboxed as a long before narrowing to int, so the count query has
                // to yield a 64-bit integer; any other type throws and is caught below. A null
                // result leaves the count at 0.
                object queryCount = _session.UniqueResult(CountQueryString);
                if (queryCount != null)
                    objCount = (int)((long)queryCount);

                _totleCount = objCount;
                // An empty result still gets one page, so page 1 remains a valid index. Otherwise
                // the total rounds up: 45 rows at 20 per page gives 2.25, so 3 pages.
                if (_totleCount == 0)
                {
                    _totlePage = 1;
                }
                else
                {
                    double tmp = (double)_totleCount / (double)PageSize;
                    _totlePage = (int)Math.Ceiling(tmp);
                }
                Initialized = true;
                return _totlePage;
            }
            catch (Exception ex)
            {
                // On failure the previous totals and the Initialized flag are left unchanged, the
                // session is cleared, and 0 is returned without rethrowing.
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                _session.clear();
                return 0;
            }
        }

        /// <summary>
        /// Recounts first, then clamps indexPage into 1..TotlePage. Because indexPage is passed by
        /// ref, callers see the page actually used when rows have been removed.
        /// </summary>
        public void LoadCachedData(ref int indexPage)
        {
            CountTotlePage();
            if (indexPage > _totlePage)
                indexPage = _totlePage;
            if (indexPage < 1)
                indexPage = 1;
            int cachedBeginIndexPage = 0;
            // _cachedMaxPages / 2 is 1, so with more than three pages the window starts one page
            // before the requested one. With 10 pages, page 5 loads pages 4 to 6, pages 8 to 10
            // load pages 8 to 10, and page 1 loads pages 1 to 3.
            if (_totlePage > _cachedMaxPages && (indexPage - _cachedMaxPages / 2) > 0)
            {
                if (_totlePage - _cachedMaxPages < indexPage)
                {
                    cachedBeginIndexPage = _totlePage - _cachedMaxPages + 1;
                }
                else
                {
                    cachedBeginIndexPage = indexPage - _cachedMaxPages / 2;
                }
            }
            else
            {
                cachedBeginIndexPage = 1;
            }
            _cachedFromResult = (cachedBeginIndexPage - 1) * PageSize;
            _cachedData = QueryData(_cachedFromResult, _cachedMaxPages * PageSize);
        }

        protected IList QueryData(int startResult, int maxResults)
        {
            try
            {
                IList list = _session.Query(DataQueryString, startResult, maxResults);
                // A null query result becomes an empty list, so _cachedData is never null.
                if (list == null)
                    return new ArrayList();
                return list;
            }
            catch (Exception ex)
            {
                // Unlike a failed count, a failed data query is rethrown after logging and
                // clearing the session, and the previous cache stays in place.
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                _session.clear();
                throw ex;
            }
        }

        public static IList SubList(IList source, int from, int count)
        {
            if (from > source.Count && from < 0)
                throw new IndexOutOfRangeException("IList索引越界");
            // The end index is clamped to the last element, so a request past the end returns
            // fewer items: from 40 with count 20 in a 45-item list copies 5.
            int to = from + count - 1;
            if (to > source.Count - 1)
                to = source.Count - 1;
            IList copy = new ArrayList();

            for (int i = from; i <= to; i++)
            {
                copy.Add(source[i]);
            }
            return copy;
        }

        protected bool Initialized
        {
            get { return _initialized; }
            set { _initialized = value; }
        }


        public PagedRepository()
        {
            _session = EntityUtilites.getInstance().m_dbSession;
            _initialized = false;
        }

        public PagedRepository(string countQueryString, string dataQueryString)
        :this()
        {
            this.CountQueryString = countQueryString;
            this.DataQueryString = dataQueryString;
        }

        public PageReader CreateReader()
        {
            return new PageReader(this);
        }
    }

    public class PageReader
    {
        PagedRepository _repository;
        int _currentPage;
        IList _dataList;
        /// <summary>
        /// 表示数据已初始化
        /// </summary>
        bool _initialized;

        /// <summary>
        /// 当前分页基础数据读写类的实例
        /// </summary>
        /// <param name="repository">数据源</param>
        internal PageReader(PagedRepository repository)
        {
            _initialized = false;
            _repository = repository;
            _currentPage = 1;
        }

        /// <summary>
        /// 获取当前数据的页数
        /// </summary>
        public int CurrentPage
        {
            get
            {
                if (!_initialized)
                    throw new InvalidOperationException("尚未初始化");
                return _currentPage;
            }
        }

        /// <summary>
        /// 获取当前页数据
        /// </summary>
        public IList CurrentData
        {
            get
            {
                if (!_initialized)
                    throw new InvalidOperationException("尚未初始化");
                return _dataList;
            }
        }

        /// <summary>
        /// 获取所有数据的总页数
        /// </summary>
        public int TotlePages
        {
            get
            {
                // Reading the total marks the reader initialized, so CurrentPage then reports 1
                // even before any page has been fetched.
                _initialized = true;
                return _repository.TotlePage;
            }
        }

        /// <summary>
        /// 获取所有数据库数据的总行数
        /// </summary>
        public int TotleCount
        {
            get
            {
                _initialized = true;
                return _repository.TotleCount;
            }
        }

        /// <summary>
        /// 读取第一页数据
        /// </summary>
        public void FirstPage()
        {
            int pageIndex = 1;
            _dataList = _repository.FetchPage(ref pageIndex);
            _currentPage = pageIndex;
            _initialized = true;
        }

        /// <summary>
        /// 读取上一页数据
        /// </summary>
        public void PreviousPage()
        {
            // On page 1 this asks for page 0, which FetchPage rejects with
            // IndexOutOfRangeException; HasPrevious reports whether a previous page exists.
            int pageIndex = _currentPage - 1;
            this._dataList = _repository.FetchPage(ref pageIndex);
            this._currentPage = pageIndex;
            _initialized = true;
        }

        /// <summary>
        /// 读取下一页数据
        /// </summary>
        public void NextPage()
        {
            // Beyond the last page FetchPage throws IndexOutOfRangeException; HasNext covers that
            // case.
            int pageIndex = _currentPage + 1;
            _dataList = _repository.FetchPage(ref pageIndex);
            _currentPage = pageIndex;
            _initialized = true;
        }

        /// <summary>
        /// 读取最后一页数据
        /// </summary>
        public void LastPage()
        {
            int pageIndex = this.TotlePages;
            this._dataList = _repository.FetchPage(ref pageIndex);
            this._currentPage = pageIndex;
            _initialized = true;
        }

        /// <summary>
        /// 刷新当前数据
        /// </summary>
        public void Refrsh()
        {
            if (!_initialized)
                throw new InvalidOperationException("尚未初始化");
            int pageIndex = this.CurrentPage;
            // Forces a recount and a fresh window around the current page before slicing, so
            // database changes show up even when the old cache already covered the page. pageIndex
            // can drop if rows were deleted.
            _repository.LoadCachedData(ref pageIndex);
            this._dataList = _repository.FetchPage(ref pageIndex);
            this._currentPage = pageIndex;
            _initialized = true;
        }

        public void LoadPage(int page)
        {
            if (page<0 || page>_repository.TotlePage)
                throw new IndexOutOfRangeException("索引越界");
            // FetchPage checks the page against the total again and may adjust it by ref, so the
            // stored number is the page actually served.
            this._dataList = _repository.FetchPage(ref page);
            this._currentPage = page; 
            _initialized = true;
        }

        /// <summary>
        /// 检查是否还有下一页
        /// </summary>
        public bool HasNext
        {
            get
            {
                if (!_initialized)
                    throw new InvalidOperationException("尚未初始化");
                return this.CurrentPage < this.TotlePages;
            }
        }

        /// <summary>
        /// 检查是否存在上一页
        /// </summary>
        public bool HasPrevious
        {
            get
            {
                if (!_initialized)
                    throw new InvalidOperationException("尚未初始化");
                return this.CurrentPage > 1;
            }
        }

        /// <summary>
        /// 设置分页读取时每一页的数据行数
        /// </summary>
        public int PageSize 
        {
            set
            {
                // Setting the size recounts pages at once; the current page number is kept and its
                // rows are not re-fetched.
                this._repository.PageSize = value;
            } 
            get{
                return this._repository.PageSize;
            }
        }
    }
}
