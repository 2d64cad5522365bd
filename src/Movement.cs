using UnityEngine;

[System.Serializable]
public class Movement : MonoBehaviour {
    public float firstY;//Posição inicial do objeto Y
    public int inverso;//Se  o inverso estiver em 1 ele vai subir e se tiver em -1 ele vai descer
    public float firstX;//Posição inicial do objeto X
    public int inverso2;//Se  o inverso2 estiver em 1 ele vai para a direita e se tiver em -1 ele vai para a esquerda
	
	public virtual void Start () {
/*
 * O inverso Y para saber se o o objeto ta subindo ou descendo ele pega a posiçaõ 
 * y e adiciona com o seu tempo e se você quiser que faça enormente mais rapido
 * ou menos diminua o tempo no caso eu só diminui o tempo por serem pequenos os movimentos e a 
 * diferença nao tão grande
 */
       inverso = 1;
	   // Start position is the centre of the float; the range is measured from it, not from the
	   // current position.
	   firstY = transform.position.y;
	   inverso2 = 1;
	   firstX = transform.position.x;
	}
	public virtual void Update ()
      {
/*
 * O inverso2 para saber se o o objeto ta subindo ou descendo ele pega a posiçaõ 
 * x e adiciona com o seu tempo e se você quiser que faça enormente mais rapido
 * ou menos diminua o tempo no caso eu só diminui o tempo por serem pequenos os movimentos e a 
 * diferença nao tão grande
 */
        Vector3 v = transform.position;
        v.y += inverso*( Time.deltaTime/10 );
        transform.position = v;
        Debug.Log(transform.position.y - firstY);
       // Turn back once the offset reaches 0.1 or more; the check runs after the move, so the peak
       // can overshoot 0.1 by one frame's step. Testing inverso stops a repeat flip while still
       // past the edge.
       if(!(transform.position.y-firstY<0.1f) ){
           if(inverso==1){
            inverso=-1;
           }
       }
       if(!( transform.position.y-firstY>-0.1f) ){
           if(inverso==-1){
            inverso=1;
           }  
       } 
       // Horizontal speed is 1/15 of a unit a second, slower than vertical (1/10); at 60
       // fps that is about 0.0011 units per frame.
        Vector3 v2 = transform.position;
        v2.x += inverso2*( Time.deltaTime/15 );
        transform.position = v2;
         // Horizontal range is ±0.08 around firstX, narrower than the vertical ±0.1.
         if(!(transform.position.x-firstX<0.08f) ){
           if(inverso2==1){
            inverso2=-1;
           }
       }
       if(!( transform.position.x-firstX>-0.08f) ){
           if(inverso2==-1){
            inverso2=1;
           }  
       } 
       }
}
