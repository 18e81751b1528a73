/*
 * A SQLite table row for a quiz question, holding an auto-incremented id, the question text, four
 * answer strings, and a ToString that lists every field.
 */
using SQLite4Unity3d;

public class question {

	[PrimaryKey, AutoIncrement]
	public int id { get; set; }   
	public string questions{ get; set; }  
	public string a1{ get; set; }    
	public string a2{ get; set; }    
	public string a3{ get; set; } 
	public string a4{ get; set; }     

	public override string ToString ()  
	{  
		return string.Format ("[question: id={0}, questions={1},a1={2},a2={3},a3={4},a4={5}]", id, questions,a1,a2,a3,a4);  
	}  



}
