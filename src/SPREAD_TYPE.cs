namespace VirtualMatrixControl
{
    /// <summary>
    /// 구현된 스프레드 유형
    /// </summary>
    public enum SPREAD_TYPE
    {
        /// <summary>
        /// 기본값
        /// </summary>
        NONE,
        /// <summary>
        /// 미지정 된 벽체단위리스트(예비에 해당하는 내용)
        /// </summary>
        WALL_NONE_SPREAD,
        /// <summary>
        /// 벽체 단위 배치 리스트
        /// </summary>
        WALL_ASSIGNMENT_SPREAD,
        /// <summary>
        /// 벽체 단위-미니모듈 미지정 리스트
        /// </summary>
        WALLLAYOUT_UNASSIGNED_SPREAD,
        /// <summary>
        /// 벽체단위-미니모듈 배치 리스트
        /// </summary>
        WALLLAYOUT_SPREAD,
        /// <summary>
        /// 벽체단위-구간 선택 리스트(보류)
        /// </summary>
        WALLLAYOUT_COVER_SPREAD,
        /// <summary>
        /// Velralix ConnectorPad+화면 리스트(네비게이터 모델-보류)
        /// </summary>
        WALLLAYOUT_NAVIGATOR,
        /// <summary>
        /// Velralix 모델 미지정-리덱스 배치 리스트
        /// </summary>
        MOITORLAYOUT_SPREAD,
        /// <summary>
        /// 구간 신호 편집 화면 리스트
        /// </summary>
        WALLLAYOUT_SEQUENCE,
        /// <summary>
        /// 미니모듈 임포트 리스트
        /// </summary>
        WALL_IMPORT,
        /// <summary>
        /// Velralix 임포트 리스트
        /// </summary>
        MONITOR_IMPORT,
    }
}
