/*
 * Plain holder for the accounting screen's selected IP index, a changed flag and a status text.
 */
using UnityEngine;





public class AccountingSystemState : IAccountingSystemState
{
	public int selectedIP { get; set; }
	
	public bool haveChanged { get; set; }
	
	public string currenStateInfo{ get; set; }
	
}
