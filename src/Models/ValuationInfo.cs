namespace Evvinor.Plugin.MusicStore.Models
{
    public class ValuationInfo : Evvinor.Plugin.StoreLib.Models.IContentsStoreModel
    {
        // 감상평 시퀀스
        public string CvSeq { get; set; }
        // 사용자 아이디
        public string UserId { get; set; }
        // 평점
        public string Point { get; set; }
        // 감상평 내용
        public string UserReview { get; set; }
        // 감상평 생성 일시
        public string RegDateTime { get; set; }
        // 감상평 수정 가능 여부
        public string Mine { get; set; }
    }
}
