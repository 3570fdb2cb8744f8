/*
 * Moves one battle-map marker to follow the tank whose ID matches id, and hides the marker when
 * that tank's NoHealth flag becomes true. It reacts to Entitas group update events, subscribed in
 * OnEnable and removed in OnDisable. init must set id and the map size before updates arrive,
 * because positions are scaled by that size.
 */
using Entitas;
using UnityEngine;
using UnityEngine.UI;

public class BattlePositionItemUICtrl:MonoBehaviour
{
    //定位ID
    public int id;
    public RectTransform  rectT;
    IGroup<GameEntity> tanksGroup;

    IGroup<GameEntity> tanksNoHealthGroup;
    float width;
    float height;

    void Awake()
    {
        tanksGroup = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank,GameMatcher.ID,GameMatcher.Position));
        tanksNoHealthGroup = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank,GameMatcher.NoHealth));
    }
    void Start()
    {
        
    }

    void Update()
    {
        
    }
#region 位置调用
    void OnEnable()
    {
        tanksGroup = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank,GameMatcher.ID,GameMatcher.Position));
        // Subscribing on enable and unsubscribing on disable means a hidden marker receives no
        // updates.
        tanksGroup.OnEntityUpdated+=tankpositionUpdate;
        tanksNoHealthGroup = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank,GameMatcher.NoHealth));
        tanksNoHealthGroup.OnEntityUpdated+=tankNoHealthUpdate;
    }
    void OnDisable()
    {
        tanksGroup.OnEntityUpdated-=tankpositionUpdate;
        tanksNoHealthGroup.OnEntityUpdated-=tankNoHealthUpdate;
    }

    void OnDestroy()
    {
    }

 



    public void init(int id,RectTransform t)
    {
    this.id = id;
   width = t.sizeDelta.x;
   height = t.sizeDelta.y;
    }

    void tankpositionUpdate(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        if(index!=GameComponentsLookup.Position)
        return;
    if(id==entity.iD.ID)
    {
        // Maps world x and z from the range 0 to 565.6 onto local map coordinates centred on zero.
        // For example, with width 200 and x 282.8, the result is 282.8/565.6×200−100 = 0, the map
        // centre.
        float x= entity.position.position.x/565.6f*width-width/2;
        float y=entity.position.position.z/565.6f*height-height/2;

       Vector2 pos=new Vector2(x, y);
    rectT.localPosition=pos;
    }
    }
    
    void tankNoHealthUpdate(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        if(index!=GameComponentsLookup.NoHealth)
        return;
    // Nothing here re-enables the marker, and the deactivation also triggers OnDisable, which
    // removes both handlers.
    if(id==entity.iD.ID&&entity.noHealth.noHealth)
    {   gameObject.SetActive(false);}
    }
  #endregion


  void OnDrawGizmos()
  {
  }
  void draw()
  {
    
  }
}
