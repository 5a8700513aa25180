/*
 * Creates a burning ground area, made by a player, that queries the creator's opponents every half
 * second and may spawn burn effects on them. The constructor instantiates its own particle and
 * looping sound objects, which PostEntityDestory destroys. During the final _waitSec of life the
 * sound fades, particle emission stops and the ground flasher runs, and FadeOut jumps straight
 * into that window. IsToBeRemoved reports true once _aliveTime drops below zero.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan {
    public class FireArea : BaseDynamicObject, IAttackerV2, IRemovee {
        const int kFireAreaEntityID = 536872960;
        const string kFireParticlePath = "Effect/PureParticle/FireParticle";
        const string kBurningSoundPath = "Audio/Sound/Player/Weapons/ThrowBLoop";
        const int kInteractBoxColliderID = 1;

        bool _isDone;
        float _aliveTime;
        float _attackDelay;
        float _attackDamage;
        float _height;
        protected BasicPlayer _creator;
        GameObject _fireParticle;
        Flasher _flasher;

        protected AudioSource _fireAudioSource;
        protected float _originVolume;
        protected float _increaseSize;
        protected float _attackInterval = 0.5f;
        protected Color _colorA = new Color(1f, 1f, 1f, 0.05f);
        protected float _waitSec = 1;
        protected float _duringSec = 0.1f;
        protected int _useMonfileCount = 1;

        public FireArea(GameObject _gameObject, int posX, int posZ, int direction, float attackDamage, float aliveTime, float height, BasicPlayer creator) : base(_gameObject, kFireAreaEntityID, posX, posZ, direction, true, false) {
            _attackDamage = attackDamage;
            _attackDelay = 0;
            _isDone = false;
            _aliveTime = aliveTime;
            _height = height;
            _creator = creator;
            _fireParticle = GameObject.Instantiate(AssetBundleManager.GetInstance().LoadResource(kFireParticlePath)) as GameObject;
            _fireParticle.transform.position = _transform.position;
            _fireParticle.transform.Find("FireFireParticle").renderer.materials[0].renderQueue = 3100;
            // The flasher is built here but only started in ResetGameEntityLogic, once the area
            // enters its final _waitSec.
            _flasher = new Flasher(_fireParticle.transform.Find("FireGround").GetComponentInChildren<MeshRenderer>(),
                _colorA, _waitSec, _duringSec, _increaseSize, 2);
            _fireParticle.transform.Find("FireGround").GetComponentInChildren<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side Vertex Lit With Color Effect For Platform Object");


            _fireAudioSource = (GameObject.Instantiate(AssetBundleManager.GetInstance().LoadResource(kBurningSoundPath)) as GameObject).GetComponent<AudioSource>();
            _fireAudioSource.loop = true;
            if (!AudioGeneralLogicV2.ShouldMute())
                _fireAudioSource.Play();
            // Saved so the end-of-life fade scales from the volume the prefab had.
            _originVolume = _fireAudioSource.volume;

        }

        protected override void UpdateView() {
        }

        protected override void CheckInteractable() {
            if(MonoBasicLevel.levelManager.IsGamePause())
            {
                if (_fireAudioSource.isPlaying)
                    _fireAudioSource.Pause();
            }
            else
            {
                // A nonzero playback time means the loop had started, so a source that was muted
                // at creation is not started here.
                if (_fireAudioSource.time != 0f
                    && !AudioGeneralLogicV2.ShouldMute()
                    && !_fireAudioSource.isPlaying)
                    _fireAudioSource.Play();
            }


            if(_aliveTime < _waitSec)
            {
                // For example, with _waitSec 1 and 0.5 s left, the volume is half the original.
                if (_fireAudioSource.isPlaying)
                    _fireAudioSource.volume = _aliveTime / _waitSec * _originVolume;
            }


            _attackDelay -= Time.deltaTime;
            // _attackDelay starts at 0, so the first query runs on the first tick and later ones
            // every _attackInterval (0.5 s).
            if (_attackDelay < 0) {
                _attackDelay = _attackInterval;
                var colliderList = InteractiveManager.GetCollidingEntities(this, EntityData.GetOpponentCamp(_creator.GetCamp()), new int[] { kInteractBoxColliderID });
                if (_creator != null) {
                    // Burn rolls happen only when the creator's burn chance is positive.
                    if (_creator.burnChance.value > 0) {
                        ProcessChanceBaseAttack(colliderList);
                    }
                }
            }
            _aliveTime -= Time.deltaTime;
            if (_aliveTime < 0) {
                _isDone = true;
            } else if (_aliveTime < _waitSec) {
                // Emission is switched off for the final _waitSec, and the flag is set again on
                // each of those ticks.
                _fireParticle.transform.Find("FireFireParticle").particleEmitter.emit = false;
            }
        }

        public override bool IsToBeRemoved() {
            return _isDone;
        }

        public override void ResetGameEntityLogic() {
            base.ResetGameEntityLogic();
            // Starts the flash once on entering the final window; the IsFlashing check keeps later
            // resets from restarting it.
            if(_aliveTime < _waitSec)
            {
                if (!_flasher.IsFlashing())
                {
                    _flasher.StartFlash(_useMonfileCount);
                }
            }
            _flasher.Apply();
        }

        public override void PostEntityDestory() {
            if (_fireParticle != null) {
                GameObject.Destroy(_fireParticle);
            }
            if (_fireAudioSource != null) {
                _fireAudioSource.Stop();
                GameObject.Destroy(_fireAudioSource.gameObject);
            }
            base.PostEntityDestory();
        }

        public override int GetHeight() {
            return (int)_height;
        }
        public override int GetWidth() {
            return 50;
        }
        public override float getDecreaseRate() {
            // This works out to about 3.03.
            return 1 / 0.33f;
        }

        public AttackData GetAttackData(ICollision icollision) {
            return DataLogicV2.ProcessAttackData(new AttackData(GetOwner(), _attackDamage, !icollision.IsFacingLeft(), false, 0, 0, AttackData.AttackFeature.Impact, AttackData.AttackType.Immo, AttackData.AttackSource.NPCImmoArea, AttackData.AttackRange.Range0, AttackData.AttackMode.Mode0, AttackData.AttackLevel.MiddleFix));
        }

        public override IEntity GetOwner() {
            return _creator;
        }

        protected void ProcessChanceBaseAttack(List<ICollision> colliderList) {
            foreach (var collider in colliderList) {
                // Random.value lies in [0, 1], and each collider is rolled separately. With
                // burnChance 0.25, roughly a quarter of the targets found trigger the effect per
                // interval.
                if (Random.value < _creator.burnChance.value) {
                    var explosion = MonoBasicLevel.levelManager.GetDynamicEntityManager().agvv(collider.GetPosition(), _creator, null, new List<int> {1}, _creator.burnActiveParam.value, 0, _creator.burnAddRatio.value,
                        0, 0, _creator.burnActiveParam.value, 0, 0, 0.3f, 0, AttackData.AttackType.Immo,
                        MonoBasicLevel.levelManager.GetShurikenParticleManager().apay
                    );
                }
            }

        }

        public void FadeOut() {
            // This only shortens the lifetime: an area already inside the final window keeps its
            // remaining time.
            if (_aliveTime > _waitSec)
                _aliveTime = _waitSec;
        }
    }
}
