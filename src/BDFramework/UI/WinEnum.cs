namespace BDFramework.UI
{
    /// <summary>
    ///  窗口的枚举. 
    /// </summary>
    public enum WinEnum
    {
        /// <summary>
        /// Every value is set by hand and the digit counts vary, so keep each one distinct. C#
        /// accepts two members with the same value, but they become aliases of one window.
        /// </summary>
        MAIN_PAGE = 1000001,
        PLAN_PAGE = 1000002,
        /// <summary>
        /// This value has eight digits while its neighbours have seven, so sorting by value does
        /// not follow declaration order.
        /// </summary>
        WordLearnCountPage = 10000003,
        NEW_CEARN = 10000004,
        REVIEW = 10000005,
        BOTTOM_VIEW = 10000006,
        LearnPage = 1000007,
        UserPageController = 10009,
        MyWordPageController = 10010,
        SearchWordPageController = 10011,
        EIBBINGHASController = 10012,
        /// <summary>
        /// This is its own value, separate from 10012. The enum does not tie the two together.
        /// </summary>
        EIBBINGHASTEACHERController = 100121,
        MainBottomWin = 10013,
        LearnLoadingPage = 10014,
        WordInfoPage = 10015,
        AlertPage = 10016,
        CurrWordListPage = 10017,
        SwitchPractiseModelPage = 10018,
        PractiseChooseExplainPage = 10019,
        PractiseMemoryPage = 10020,
        PractiseMixPage = 10021,
        PractisePairPage = 10022,
        PractiseWritePage = 10023,
        LoginView = 10024,
        LogoPageView = 100241,
        AgreeWindowPage = 10025,
        YXPage = 10026,
        BootAdPage = 10027,
        FinishPage = 10028,
        UserRedCoinPageController = 10029,
        
        /// <summary>
        /// 广告测试view
        /// </summary>
        Game_Ad_Test_View = 8880001,
        /// <summary>
        /// 公共提示窗口（广告播放入口,遮罩等）view
        /// </summary>
        Game_Public_ADMODAL_VIEW = 99900001,
        /// <summary>
        /// Because values are explicit, a member can be added anywhere without renumbering the
        /// others.
        /// </summary>
        Game_Public_HttpModal_view = 99900002,
        UserRedRecordPageVIEW = 9990003,
        
        
        /// <summary>
        /// demo1 ugui界面的窗口
        /// </summary>
        Win_Demo1 = 9990004,
        /// <summary>
        /// demo5 图集遍历测试
        /// </summary>
        Win_Demo5_Atlas = 9990005,
        /// <summary>
        /// fluxUI框架test_001窗口
        /// </summary>
        Win_UFlux = 9990006,
        /// <summary>
        /// fluxUI 框架 Component 3 横竖页测试
        /// </summary>
        Win_UFlux_01Component_03=9990007,
        /// <summary>
        /// fluxUI 框架 Component 4 ab包UI测试
        /// </summary>
        Win_UFlux_01Component_04=9990008,
        /// <summary>
        /// fluxUI 框架 test002 UI集合
        /// </summary>
        Win_UFlux_Test002=9990009,
        /// <summary>
        /// FluxUI 框架 test003 并联分发
        /// </summary>
        Win_UFlux_Test003 = 9990010,
        /// <summary>
        /// FluxUI 框架 test004 串联分发
        /// </summary>
        Win_UFlux_Test004 = 9990011,
        /// <summary>
        /// FluxUI 框架 test005 流程测试
        /// </summary>
        Win_UFlux_Test005 = 9990012,
        /// <summary>
        /// FluxUI 框架 test006 父-子容器传递参数
        /// </summary>
        Win_UFlux_Test006 = 9990013,
        /// <summary>
        /// FluxUI 框架 test007 全局Di容器
        /// </summary>
        Win_UFlux_Test007_DI = 9990014,
        Win_Demo_Datalistener = 9990015,
        
    }
}
