/*
 * Renders one tournament card: title, stage label, colours and a countdown refreshed on every
 * heartbeat event. SetData picks the stage and stores the target time, and OnEvent redraws the
 * countdown from it. Init registers the heartbeat listener and Clear removes it, so the two should
 * be paired. Clicks report back the index given to SetData.
 */
using UnityEngine;
using System.Text;

public class TournamentSlogan : MonoBehaviour, EventKit.IEventListener
{
	private const string I18N_TIME_REMAIN = "common.time_left";
	private const string I18N_TIME_COUNTDOWN = "common.count_down";
	private const string I18N_RUNNING = "dialog.tournament.on";
	private const string I18N_NOT_START = "dialog.tournament.fore";
	private const string I18N_CLOSED = "dialog.tournament.off";

    //事件
    public System.Action<int> hdlClick;

	/// <summary>
	/// 边缘 sprite
	/// </summary>
	public UISprite sprBorder;

	/// <summary>
	/// 图片 + 蒙版效果替换成单一控制颜色
	/// </summary>
	public LoadTexture texIcon;

	public UIButton btnSelf;

	/// <summary>
	/// meta
	/// </summary>
	public UILabel lblTitle;

	/// <summary>
	/// 状态
	/// </summary>
	public UILabel lblState;

	/// <summary>
	/// 倒数
	/// </summary>
	public UILabel lblCooldown;

	/// <summary>
	/// 系统倒数提示颜色
	/// </summary>
	public Color timePrefixColor;

	/// <summary>
	/// 高亮颜色
	/// </summary>
	public Color timeColor;

	/// <summary>
	/// 标记数据
	/// </summary>
	private ulong timestamp;		// 可能是开始或者结束时间

	/// <summary>
	/// Icon tint used only for closed tournaments; the other stages reset the icon to white.
	/// </summary>
	public Color colorTexGrey = new Color(0.5921569f, 0.5921569f, 0.5921569f);

	public Color colorSprSelected = new Color(0f, 0.89411765f, 1f);
	public Color colorSprClosed = new Color(0.5764706f, 0.40392157f, 0.31764707f);
	public Color colorSprOpen = new Color(0.9019608f, 0.72156864f, 0.34117648f);

	public Color colorLblRunning = new Color(0.08235294f, 0.84313726f, 0.2509804f);
	public Color colorLblClosed = new Color(0.98039216f, 0.73333335f, 0.1882353f);
	public Color colorLblNotStart = new Color(0.98039216f, 0.47058824f, 0f);

	/// <summary>
	/// 点击的时候回传
	/// </summary>
	private int index = -1;
	/// <summary>
	/// Coloured countdown prefix chosen per stage; left empty for closed tournaments, which draw no
	/// countdown.
	/// </summary>
	private string prefix = string.Empty;
	/// <summary>
	/// Reused across refreshes; RefreshTimeStr empties it after each build so text never
	/// accumulates.
	/// </summary>
	private StringBuilder sb = new StringBuilder();

    public void Init()
    {
        // Drops any earlier click handler, so the owner must assign hdlClick after calling Init.
        hdlClick = null;
        App.EventMgr.Register(EventId.HeartBeat, this);
    }

    public void SetData(proto_structs.TournamentInfo ti, bool selected, int index)
    {
		this.prefix = string.Empty;
		this.index = index;
        lblTitle.text = DI18n.T("tournament." + ti.templateId + ".name");

		TournamentStage stage = VOExtension.GetStage(ti);
		switch(stage)
		{
		case TournamentStage.NOT_START:
			lblState.text = DI18n.T(I18N_NOT_START);
			lblState.color = colorLblNotStart;

			prefix = Utils.DI18N_NGUIStringWithColors(I18N_TIME_COUNTDOWN, timePrefixColor);
			// Before opening the countdown runs to openAt; while running it runs to closeAt
			// instead.
			timestamp = (ulong)ti.openAt;
			RefreshTimeStr();

			texIcon.color = Color.white;

			break;
		case TournamentStage.RUNNING:
			lblState.text = DI18n.T(I18N_RUNNING);
			lblState.color = colorLblRunning;

			prefix = Utils.DI18N_NGUIStringWithColors(I18N_TIME_REMAIN, timePrefixColor);
			timestamp = (ulong)ti.closeAt;
			RefreshTimeStr();

			texIcon.color = Color.white;

			break;
		case TournamentStage.CLOSED:
			lblState.text = DI18n.T(I18N_CLOSED);
			lblState.color = colorLblClosed;

			// A zero timestamp makes OnEvent skip refreshing, so a closed card keeps an empty
			// countdown.
			timestamp = 0;
			lblCooldown.text = string.Empty;

			texIcon.color = colorTexGrey;

			break;
		}

		this.texIcon.spriteName = ti.bg_image;
		// The selection colour wins over the stage colour; unselected cards get the closed or open
		// border.
		if (selected)
		{
			this.sprBorder.color = colorSprSelected;
		}
		else
		{
			this.sprBorder.color = stage == TournamentStage.CLOSED ? colorSprClosed : colorSprOpen;
		}
        
    }

	public void Clear()
	{
		this.hdlClick = null;
		this.timestamp = 0;

		App.EventMgr.Remove(EventId.HeartBeat, this);
	}
		
	/// <summary>
	/// 控制剩余时间
	/// </summary>
	/// <param name="eventId">Event identifier.</param>
	/// <param name="param">Parameter.</param>
	public void OnEvent(EventId eventId, object param)
	{
		if (timestamp == 0)
		{
			return;
		}

		RefreshTimeStr();
	}

	private void RefreshTimeStr()
	{
		// 由于 ExtraMeta，可能出现服务器仅是几秒内不同，但客户端到达 0 的情况
		ulong now = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
		// Once server time passes the target, the label is blanked; the ulong subtraction below
		// relies on now <= timestamp.
		if (now > timestamp)
		{
			lblCooldown.text = string.Empty;
			return;
		}

		// Example: timestamp 1000 and now 940 give left 60, drawn as prefix, a space, the
		// highlight colour code, the formatted span and the closing [-] tag.
		ulong left = timestamp - now;

		sb.Append(prefix);
		sb.Append(" ");
		sb.Append(Utils.Color2NGUIPrefix(timeColor));
		sb.Append(TimeFormatter.FormatH2M2S2Trim(System.Convert.ToInt32(left)));
		sb.Append("[-]");
		lblCooldown.text = sb.ToString();

		sb.Length = 0;
	}

	public void OnSelfClicked()
	{
        // Does nothing when no handler is set, as after Init or Clear.
        if (hdlClick != null)
        {
            hdlClick(index);
        }
	}
}
