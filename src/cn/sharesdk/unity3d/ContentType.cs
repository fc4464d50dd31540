/// 分享类型
namespace cn.sharesdk.unity3d
{
	/// <summary>
	/// Share type codes. The value 3 is not defined, so the codes are not contiguous.
	/// </summary>
	public class ContentType
	{
		public const int Auto = 0; /// 根据实际内容自动识别分享类型
		public const int Text = 1; /// 文本
		public const int Image = 2; /// 图片
		public const int Webpage = 4; /// 网页
		public const int Music = 5; /// 音乐
		public const int Video = 6; /// 视频
		public const int App = 7; /// 应用
		public const int File = 8; /// 文件
		public const int Emoji = 9; /// 表情
		public const int MiniProgram = 10; /// 小程序
	}
}
