/*
 * Keeps the player's general-fragment counts, keyed by fragment name and replaced whenever the
 * server sends a fragment list, plus a per-fragment composable flag derived from those counts. It
 * sends composite and decompose requests, predicts the score of a decomposition from table data,
 * and builds the mixed general and fragment list the decompose UI shows. Count and flag lookups
 * for unknown names return 0 or false.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using GDSKit;
using proto_structs;


// This Proxy is  designed to manage general fragments
public class GeneralFragmentProxy : Proxy
{
	private Dictionary<string, int> _fragment_dict = new Dictionary<string, int>();           // a map from general_fragment_state name -> GeneralFragment count
	public Dictionary<string, int> FragmentDict						// fragment name to fragment number
	{
		get { return _fragment_dict; }
	}
	
	private Dictionary<string, bool> _composableFlag = new Dictionary<string, bool>();
	
	public GeneralFragmentProxy() : base() {

	}

	public int GetFragmentNumber(String name) {
		int num = 0;
		if (_fragment_dict.TryGetValue(name, out num)) {
			return num;
		}
		return 0;
	}
	
	public int GetFragmentNumberByGeneralName(String generalName) {
		// The fragment key is the general name plus "_fragment", so "ares" looks up
		// "ares_fragment".
		return GetFragmentNumber(generalName + "_fragment");
	}
	
	public general_fragment_state GetFragmentInfoByGeneralName(String generalName) {
		var list = general_fragment_state.Find(obj => obj.fragment_matching_general == generalName);
		// Exactly one table row must match the general; none or several fail the assertion.
		Utils.Assert(1 == list.Count, "");
		return list[0];
	}
	
	// *********************************** Socket API  ***********************************
	
	public override void DoInit() {
		App.SocketMgr.AddListener(common.ResponseId.GENERAL_FRAGMENT_LIST, OnRpGeneralFragmentList);
	}
	public override void DoDestroy() {
		App.SocketMgr.RmListener(common.ResponseId.GENERAL_FRAGMENT_LIST, OnRpGeneralFragmentList);
	}
	
	// Response Handler
	private void OnRpGeneralFragmentList(object vo) {
		RpGeneralFragmentList rsp_vo = vo as RpGeneralFragmentList;
		// Each response replaces the whole dictionary; Dictionary.Add throws if the list repeats a
		// fragment name.
		_fragment_dict.Clear();
		foreach (GeneralFragment fragment in rsp_vo.list) {
			_fragment_dict.Add(fragment.name, fragment.quantity);
		}
		App.EventMgr.Post(EventId.GeneralFragmentUpdated, null);
		UpdateComposableFlag();
	}
	
	public void Composite(String fragmentName, int universalFragmentNumber, SocketMgr.SuccessCallback sc) {		
		var rq_data = RequestVO.Create<RqCompositeGeneral>();
		rq_data.type = fragmentName;
		rq_data.uniFragQty = universalFragmentNumber;
		
		// The sequence number comes from the created request, and sc is passed through as the
		// success callback.
		App.SocketMgr.SendProto(common.RequestId.H_PUT_COMPOSITE_GENERAL, rq_data.rqData.seqNum, rq_data, true, sc);
	}
	
	public void Decompose(HashSet<String> generalNames, HashSet<String> fragmentNames, SocketMgr.SuccessCallback sc) {
		var rq_data = RequestVO.Create<RqDeCompositeGeneral>();
		
		rq_data.fragmentTypes.AddRange(fragmentNames);
		foreach (var generalName in generalNames) {
			// Each general name is turned into its id through GeneralProxy before sending.
			General general = App.ProxyMgr.GeneralProxy.GetGeneralByName(generalName);
			rq_data.generalIds.Add(general.id);
		}
		
		App.SocketMgr.SendProto(common.RequestId.H_PUT_DECOMPOSITE_GENERAL, rq_data.rqData.seqNum, 
		                        rq_data, true, sc);
	}
	
	
	// *********************************** Common Data Helper ***********************************
	public int PredictDecompose(HashSet<String> generalNames, HashSet<String> fragmentNames) {
		// The score adds, per general, exchange fragments times fragment value, and per fragment
		// type, value times the whole held count: a general worth 30 fragments of value 2 plus 5
		// held fragments of value 2 gives 60 + 10 = 70.
		int score = 0;
		foreach (var generalName in generalNames) {
			Utils.Assert(null != App.ProxyMgr.GeneralProxy.GetGeneralByName(generalName), "");	// general must exist
			
			general_fragment_state fragmentInfo = GetFragmentInfoByGeneralName(generalName); 
			score += fragmentInfo.generl_exchange_fragment * fragmentInfo.general_fragment_value;
		}
		
		foreach (var fragmentName in fragmentNames) {
			int number = GetFragmentNumber(fragmentName);
			// A fragment type with no held count fails this assertion.
			Utils.Assert(number > 0, "");
			
			general_fragment_state fragment = general_fragment_state.GetInstance(fragmentName);
			score += fragment.general_fragment_value * number;
		}
		
		return score;
	}
	
	
	// Used By UI
	public class DecomposableUnitVO {
		// Input ForUI
		public bool isFragment;			// fragment or general
		public String ico;
		public uint count;
		
		// From and To UI
		public bool chosen;
		
		// Output For Use
		public object para;		// general or general_fragment_state
	}
	
	/// <summary>
	/// Generals come first, with count left at 0, followed by fragment units sorted by
	/// GeneralProxy's ordering of their matching generals; every unit starts unchosen.
	/// </summary>
	public List<DecomposableUnitVO> GetDecomposableUnits() {
		List<DecomposableUnitVO> list = new List<DecomposableUnitVO>();
		
		var generalList = App.ProxyMgr.GeneralProxy.GetGeneralListForDecompose();
		foreach (var general in generalList) {
			DecomposableUnitVO unit = new DecomposableUnitVO();
			unit.chosen = false;
			unit.isFragment = false;
			
			unit.ico = "gnr_icon_" + general.name.ToLower();
			unit.para = general;
			list.Add(unit);
		}
		
		List<DecomposableUnitVO> fragList = new List<DecomposableUnitVO>();
		foreach (var fragMapEntry in _fragment_dict) {
			DecomposableUnitVO unit = new DecomposableUnitVO();
			unit.chosen = false;
			unit.isFragment = true;
			
			general_fragment_state fragInfo = general_fragment_state.GetInstance(fragMapEntry.Key);
			unit.ico = fragInfo.general_fragment_icon;
			unit.count = (uint)fragMapEntry.Value;
			unit.para = fragInfo;
			fragList.Add(unit);
		}
		fragList.Sort((f1, f2) =>App.ProxyMgr.GeneralProxy.CompareGeneralForDecompose(
																					(f1.para as general_fragment_state).fragment_matching_general, 
																					(f2.para as general_fragment_state).fragment_matching_general));
		list.AddRange(fragList);
		return list;
	}
	
	//*********************************** Fragment Flag Logic ***********************************
	public bool IsFragmentComposable(string fragmentName) {
		bool isComposable = false;
		if (_composableFlag.TryGetValue(fragmentName, out isComposable)) {
			return isComposable;
		}
		return false;
	}
	
	/// <summary>
	/// Flags come from the last UpdateComposableFlag run; an empty map gives false.
	/// </summary>
	public bool HasComposableFragment() {
		foreach (var entry in _composableFlag) {
			if (entry.Value) return true;
		}
		return false;
	}
	
	/// <summary>
	/// A fragment is composable when its held count reaches generl_exchange_fragment and the player
	/// has no general of the matching name: 32 held against 30 required gives true, unless that
	/// general is owned.
	/// </summary>
	public void UpdateComposableFlag() {
		_composableFlag.Clear();
		foreach (var entry in this.FragmentDict) {
			String gFragName = entry.Key;
			int gFragCount = entry.Value;
			
			general_fragment_state gFragState = general_fragment_state.GetInstance(gFragName);
			
			bool hasGeneral = (null != App.ProxyMgr.GeneralProxy.GetGeneralByName(gFragState.fragment_matching_general));
			
			_composableFlag.Add(gFragName, (gFragCount >= gFragState.generl_exchange_fragment) && (!hasGeneral));
		}
	}
	
	
}
